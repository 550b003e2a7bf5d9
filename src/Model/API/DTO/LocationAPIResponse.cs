/*
 * Response holding a list of LocationItem entries, each a product, batch and quantity; Items
 * starts empty rather than null.
 */
using System.Collections.Generic;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.API.DTO
{
    public class LocationAPIResponse : IxtedexAPIResponse
    {
        public LocationAPIResponse()
        {
            this.Items = new List<LocationItem>();
        }
        public List<LocationItem> Items { get; set; }
    }
}
