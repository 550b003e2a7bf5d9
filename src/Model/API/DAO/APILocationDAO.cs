/*
 * Sends location commands to the server through APIRequestHandler and shows a loading form while
 * each blocking request runs. One lazily created instance, guarded by a lock, serves all callers.
 * GetItemsAtLocation sends the store id and the location's barcode and turns the reply into a
 * list. ChangeLocation sends both barcodes and hands back the server's response unchanged.
 */
using System.Collections.Generic;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Utils.UI;
using System.Linq;
using Newtonsoft.Json;

namespace Ixtedex.Mobile.App.Model.API.DAO
{
    public class APILocationDAO
    {
        #region Singleton
        /// <summary>
        /// Lock object that serializes the first access, so that two threads can never each build
        /// an instance.
        /// </summary>
        private static object s_InstanceLocker = new object();
        private static APILocationDAO s_Instance;
        public static APILocationDAO Instance
        {
            get
            {
                lock (s_InstanceLocker)
                {
                    // The instance is created on the first read of Instance and reused afterwards.
                    if (s_Instance == null)
                    {
                        s_Instance = new APILocationDAO();
                    }
                    return s_Instance;
                }
            }
        }
        #endregion Singleton

        public List<LocationItem> GetItemsAtLocation(Location location, int storeId)
        {
            IxtedexUITools.ShowLoadingForm();
            LocationAPIResponse response = APIRequestHandler.DoRequest<LocationAPIResponse>(new LocationAPIRequest
            {
                Cmd = "items_at_location",
                StoreId = storeId,
                FromLocationBarCode = location.GetBarCode()
            });
            IxtedexUITools.HideLoadingForm();

            // Items are returned only when Status is exactly "OK". A null response, null Items or
            // any other status all give an empty list, so callers never receive null.
            if(response != null && response.Items != null && !string.IsNullOrEmpty(response.Status) && response.Status == "OK")
            {
                return response.Items.ToList();
            }
            return new List<LocationItem>();
        }

        public IxtedexAPIResponse ChangeLocation(Location fromLocation, Location toLocation, int storeId)
        {
            IxtedexUITools.ShowLoadingForm();
            IxtedexAPIResponse response = APIRequestHandler.DoRequest<IxtedexAPIResponse>(new LocationAPIRequest
            {
                Cmd = "change_location",
                StoreId = storeId,
                FromLocationBarCode = fromLocation.GetBarCode(),
                ToLocationBarCode = toLocation.GetBarCode()
            });
            IxtedexUITools.HideLoadingForm();
            // The response is returned without the status check that GetItemsAtLocation applies,
            // so the caller has to inspect Status itself.
            return response;
        }
    }
}
