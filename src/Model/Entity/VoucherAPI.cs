/*
 * Voucher record used as a combo-box entry, with its display Label built from its fields; a
 * placeholder row with Id -1 shows "---".
 */
using System;
using Ixtedex.Mobile.App.Resources;
using System.Globalization;

namespace Ixtedex.Mobile.App.Model.Entity
{
    public class VoucherAPI
    {

        public int Id { get; set; }

        public int IxtedexId { get; set; }

        public int FollowUpNumber { get; set; }

        public int Number { get; set; }

        public int NumberOfItems { get; set; }

        public DateTime DeliveryDate { get; set; }

        public int ToStoreId { get; set; }

        public String TargetLabel { get; set; }

        public int VoucherTypeId { get; set; }

        //champ construit pour affichage combo
        public String Label
        {
            get
            {
                if (this.Id == -1)
                {
                    return "---";
                }

                // The default text formats FollowUpNumber and the delivery date as dd/MM/yyyy with
                // the invariant culture. A non-empty TargetLabel replaces it, so 12 with target
                // "A" gives "12 - A".
                String retour = String.Format(IxtedexResources.VoucherAPI, this.FollowUpNumber, this.DeliveryDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                if (!String.IsNullOrEmpty(this.TargetLabel))
                {
                    retour = this.FollowUpNumber + " - " + this.TargetLabel;
                }
                return retour;
            }
        }
    }
}
