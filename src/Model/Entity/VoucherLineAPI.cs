/*
 * Voucher line that pairs the expected product, batch, quantity and location with the values the
 * app validated, keyed by line, product and voucher ids.
 */
namespace Ixtedex.Mobile.App.Model.Entity
{
    public class VoucherLineAPI
    {

        public string Product { get; set; }

        public string BatchNumber { get; set; }

        public decimal Quantity { get; set; }

        public Location Location { get; set; }


        //les id
        public int VoucherLineId { get; set; }

        public int ProductId { get; set; }

        public int VoucherId { get; set; }
        
        //les infos validÃ©s par l'appli
        public string ValidatedBatchNumber { get; set; }

        public decimal ValidatedQuantity { get; set; }

        public Location ValidatedLocation { get; set; }

    }
}
