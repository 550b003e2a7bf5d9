/*
 * Sends voucher queries to the back office through APIRequestHandler and turns the replies into
 * lists. Each public method only builds a request and hands it to one of two private helpers.
 * GetAll uses a VoucherAPIAPIRequest with a store id and search text. The others use a
 * GUNVoucherAPIRequest carrying a command name and the store. GetVouchers returns voucher headers
 * and GetLines returns voucher lines, and both copy the items only when the reply status is
 * exactly "OK" and an item list is present. One shared instance is created lazily behind a lock.
 */
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.API.DAO
{
    /// <summary>
    /// Wraps the voucher and delivery commands of the back office. Every method returns an empty
    /// list, never null, when the request fails.
    /// </summary>
    public class APIVoucherAPIDAO
    {
        #region Singleton
        private static object s_InstanceLocker = new object();
        private static APIVoucherAPIDAO s_Instance;
        public static APIVoucherAPIDAO Instance
        {
            get
            {
                // The lock makes the null check and the creation a single step, so threads reading
                // Instance at the same moment all get the same object.
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new APIVoucherAPIDAO();
                    }
                    return s_Instance;
                }
            }
        }
        #endregion Singleton

        /// <summary>
        /// Open internal deliveries to the store, filtered by the search text.
        /// </summary>
        public List<VoucherAPI> GetAll(int storeId, string search)
        {
            return GetVouchers(new VoucherAPIAPIRequest() { InternalStoreId = storeId, SearchDelivery = search });
        }

        public List<VoucherAPI> GetDeliveriesToStore(int storeId)
        {
            return GetVouchers(new GUNVoucherAPIRequest() { Cmd = "deliveries_to_store", StoreId = storeId });
        }

        public List<VoucherAPI> GetDeliveriesToPrepare(int storeId)
        {
            return GetVouchers(new GUNVoucherAPIRequest() { Cmd = "deliveries_to_prepare", StoreId = storeId });
        }

        public List<VoucherLineAPI> GetVoucherDetails(int voucherId, int storeId)
        {
            return GetLines(new GUNVoucherAPIRequest() { Cmd = "voucher_details", VoucherId = voucherId, StoreId = storeId });
        }

        public List<VoucherLineAPI> GetVouchersDetails(List<int> voucherIds, int storeId)
        {
            // All ids travel in one request, and the lines of every voucher come back in the
            // single returned list.
            return GetLines(new GUNVoucherAPIRequest() { Cmd = "vouchers_details", VoucherIds = voucherIds, StoreId = storeId });
        }

        /// <summary>
        /// Takes the base request type so that both the search request of GetAll and the command
        /// requests can pass through it.
        /// </summary>
        private List<VoucherAPI> GetVouchers(IxtedexAPIRequest request)
        {
            VoucherListAPIResponse response = APIRequestHandler.DoRequest<VoucherListAPIResponse>(request);
            // Status must equal "OK" exactly, case included; any other status gives an empty list
            // even when items are present.
            if (response.Items != null && response.Status == "OK")
                return response.Items.ToList();
            return new List<VoucherAPI>();
        }

        private List<VoucherLineAPI> GetLines(GUNVoucherAPIRequest request)
        {
            VoucherItemListAPIResponse response = APIRequestHandler.DoRequest<VoucherItemListAPIResponse>(request);
            if (response.Items != null && response.Status == "OK")
                return response.Items.ToList();
            return new List<VoucherLineAPI>();
        }
    }
}
