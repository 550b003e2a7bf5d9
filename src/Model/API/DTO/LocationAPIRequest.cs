/*
 * Request data holding a store id, a from and a to location barcode, and a list of location items.
 */
namespace Ixtedex.Mobile.App.Model.API.DTO
{
    using Ixtedex.Mobile.App.Model.Entity;
    using System.Collections.Generic;

    public class LocationAPIRequest : IxtedexAPIRequest
    {
        public LocationAPIRequest()
        {
            // Starts empty, so callers can add items without a null check.
            Items = new List<LocationItem>();
        }

        public List<LocationItem> Items { get; set; }
        public int StoreId { get; set; }
        public string FromLocationBarCode { get; set; }
        public string ToLocationBarCode { get; set; }
    }
}
