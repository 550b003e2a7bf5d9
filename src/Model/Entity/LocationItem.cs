/*
 * Holds one product, batch and decimal quantity entry.
 */
namespace Ixtedex.Mobile.App.Model.Entity
{
    public class LocationItem
    {
        public string Product { get; set; }
        public string Batch { get; set; }
        public decimal Quantity { get; set; }
    }
}
