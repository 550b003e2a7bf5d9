/*
 * Builds the request for a supplier-delivery submission. The constructor fixes its command, and
 * the properties carry the scanned items, voucher lines, store, supplier, voucher and user ids,
 * and a temporary-submission flag.
 */
using Ixtedex.Mobile.App.Model.Entity;
using System.Collections.Generic;

namespace Ixtedex.Mobile.App.Model.API
{
    public class GUNVoucherAPIRequest : IxtedexAPIRequest
    {
        public GUNVoucherAPIRequest()
        {
            Cmd = "handle_supplier_delivery";
        }

        public List<ItemScan> Items { get; set; }

        public List<VoucherLineAPI> VoucherLines { get; set; }

        public int StoreId { get; set; }

        public int SupplierId { get; set; }

        public int VoucherId { get; set; }

        public int UserId { get; set; }

        public List<int> VoucherIds { get; set; }

        public bool IsTemporarySubmission { get; set; }
    }
}
