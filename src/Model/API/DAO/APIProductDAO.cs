/*
 * Fetches products from the web API and turns the returned binding values into Product objects.
 * Both lookups build an IxtedexAPIRequest with a command name and one text argument, send it
 * through APIRequestHandler.DoRequest, and accept the reply only when it has an item list and a
 * status of exactly "OK". Each item's generic fields are copied onto Product properties under
 * other names (Value to IxtedexId, ValueString to LabelFR, FilePathEncrypt to BarCode, Order to
 * VariantId). A single shared instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Model.API.DAO
{
    public class APIProductDAO
    {
        #region Singleton
        /// <summary>
        ///  Locker
        /// </summary>
        private static Object s_InstanceLocker = new Object();

        /// <summary>
        /// Save the unique instance of APIProductDAO
        /// </summary>
        private static APIProductDAO s_Instance = null;

        /// <summary>
        /// Get the unique instance (Singleton)
        /// </summary>
        /// <returns></returns>
        public static APIProductDAO Instance
        {
            // Every read takes the lock, so the first caller creates the instance and every later
            // caller, on any thread, gets that same object.
            get
            {
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                        s_Instance = new APIProductDAO();
                    return s_Instance;
                }
            }
        }
        #endregion

        #region Get all

        /// <summary>
        /// Get all products
        /// </summary>
        /// <returns></returns>
        public List<Product> GetAll()
        {

            // Info carries the current store id as text, so the list returned depends on which
            // store the configuration holds at the moment of the call.
            IxtedexAPIRequest request = new IxtedexAPIRequest();
            request.Cmd = "all_products";
            request.Info = IxtedexMobileAppConfiguration.Instance.CurrentStoreId.ToString();
            IxtedexListResponse response = APIRequestHandler.DoRequest<IxtedexListResponse>(request);

            // A null response, a null item list or any status other than exactly "OK" falls
            // through to an empty list, so callers of GetAll never get null.
            if (response != null && response.Items != null && !string.IsNullOrEmpty(response.Status) && response.Status == "OK")
            {
                List < Product> result = new List<Product>();
                foreach (IxtedexBindingValue item in response.Items)
                {
                    Product product = new Product() { IxtedexId = item.Value, LabelEN = item.Label,
                                                                LabelFR = item.ValueString, 
                                                                BarCode = item.FilePathEncrypt,
                                                                Reference = item.Reference,
                                                                StockByBatch = item.Checked,
                                                                BatchNumber = item.BatchNumber,
                                                                VariantId = item.Order};
                    // Tick values of 0 or 1 are treated as no date: BestBeforeDate is left at its
                    // default instead of being built from those ticks.
                    if (item.DateTick > 1)
                        product.BestBeforeDate = new DateTime(item.DateTick);

                    result.Add(product);
                }

                return result;
            }

            return new List<Product>();
        }
        #endregion

        #region Request by barcode
        /// <summary>
        /// Get from web service
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        internal Product GetByBarcode(string barCode, bool errorNotImportant)
        {
            IxtedexAPIRequest request = new IxtedexAPIRequest();
            request.Cmd = "product_barcode";
            request.Info = barCode;
            IxtedexListResponse response = APIRequestHandler.DoRequest<IxtedexListResponse>(request, errorNotImportant);

            if (response != null && response.Items != null && !string.IsNullOrEmpty(response.Status) && response.Status == "OK")
            {
                // Only the first item is kept. Unlike GetAll, no batch number or best-before date
                // is mapped here, and a failed or non-OK reply returns null rather than an empty
                // list.
                return response.Items.Select(c => new Product() { IxtedexId = c.Value, LabelEN = c.Label, LabelFR = c.ValueString, BarCode = c.FilePathEncrypt, Reference = c.Reference ,
                                                                  StockByBatch = c.Checked, VariantId = c.Order}).FirstOrDefault();
            }

            return null;
        }
        #endregion

    }
}
