using System.Collections.Generic;
using Ixtedex.Mobile.App.Model.Common;

namespace Ixtedex.Mobile.App.Model.API
{
    /// <summary>
    /// Answer of the back office: Status is OK (or SUCCESS), WARNING or ERROR, and Message says why.
    /// </summary>
    public class IxtedexAPIResponse
    {
        public string Status { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Answer carrying a list of generic values (stores, users, products, reasons...).
    /// </summary>
    public class IxtedexListResponse : IxtedexAPIResponse
    {
        public IxtedexListResponse()
        {
            this.Items = new List<IxtedexBindingValue>();
        }

        public List<IxtedexBindingValue> Items { get; set; }
    }

    /// <summary>
    /// Outcome of a refresh from the back office.
    /// </summary>
    public class IxtedexAPIResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
