/*
 * Request for the "getdelivery" command, naming a store id and a delivery search text.
 */
namespace Ixtedex.Mobile.App.Model.API.DTO
{
    public class VoucherAPIAPIRequest : IxtedexAPIRequest
    {
        public VoucherAPIAPIRequest()
        {
            this.Cmd = "getdelivery";
        }

        public int InternalStoreId { get; set; }
        public string SearchDelivery { get; set; }
    }
}
