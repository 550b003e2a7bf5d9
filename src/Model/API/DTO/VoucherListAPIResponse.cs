/*
 * Response payloads for voucher headers and voucher lines; each constructor sets Items to an empty
 * list, so a new instance has no null Items until the setter replaces it.
 */
using System.Collections.Generic;

namespace Ixtedex.Mobile.App.Model.API.DTO
{
    public class VoucherListAPIResponse : IxtedexAPIResponse
    {
        public VoucherListAPIResponse()
        {
            this.Items = new List<Entity.VoucherAPI>();
        }
        public List<Entity.VoucherAPI> Items { get; set; }
    }

    public class VoucherItemListAPIResponse : IxtedexAPIResponse
    {
        public VoucherItemListAPIResponse()
        {
            this.Items = new List<Entity.VoucherLineAPI>();
        }
        public List<Entity.VoucherLineAPI> Items { get; set; }
    }
}
