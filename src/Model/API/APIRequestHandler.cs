using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Resources;
using Newtonsoft.Json;

namespace Ixtedex.Mobile.App.Model.API
{
    /// <summary>
    /// Talks to the back office: each request is posted as JSON to the configured APIURL and the
    /// answer is read back as JSON of the expected response type.
    /// </summary>
    public static class APIRequestHandler
    {
        #region Requests

        public static T DoRequest<T>(IxtedexAPIRequest request) where T : IxtedexAPIResponse, new()
        {
            return DoRequest<T>(request, false);
        }

        /// <summary>
        /// Never returns null: when the back office cannot be reached or answers no valid JSON, the
        /// user is told there is no connection (unless the error is not important) and the answer
        /// has the status ERROR.
        /// </summary>
        public static T DoRequest<T>(IxtedexAPIRequest request, bool errorNotImportant) where T : IxtedexAPIResponse, new()
        {
            try
            {
                ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(IxtedexMobileAppConfiguration.Instance.APIURL);
                webRequest.Method = "POST";
                webRequest.ContentType = "application/json";
                webRequest.Timeout = 60000;

                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request));
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    requestStream.Write(body, 0, body.Length);
                }

                using (WebResponse webResponse = webRequest.GetResponse())
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                {
                    T response = JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                    if (response != null)
                        return response;
                }
            }
            catch (Exception)
            {
            }

            if (!errorNotImportant)
            {
                MessageBox.Show(IxtedexResources.NoInternetConnection, IxtedexResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            return new T() { Status = "ERROR" };
        }

        /// <summary>
        /// The number of stock lines the back office holds for the store, or -1 when it cannot say.
        /// The caller reports the failure itself.
        /// </summary>
        public static int GetInventoryCountInStore(int storeId)
        {
            IxtedexAPIResponse response = DoRequest<IxtedexAPIResponse>(new IxtedexAPIRequest() { Cmd = "inventory_count", Info = storeId.ToString() }, true);
            int count;
            if (response.Status == "OK" && int.TryParse(response.Message, out count))
                return count;
            return -1;
        }

        /// <summary>
        /// Sends the scans. A warning keeps the screen as it is; a success removes the sent scans
        /// of the given types and ends the inventory in progress, then goes back home, unless the
        /// submission is temporary, in which case the count goes on.
        /// </summary>
        public static void HandleSendScan(ScanIxtedexAPIRequest request, List<ScanType> scanTypes, UserControl userControl)
        {
            IxtedexUITools.ShowLoadingForm();
            IxtedexAPIResponse response = DoRequest<IxtedexAPIResponse>(request);
            IxtedexUITools.HideLoadingForm();

            if (response.Status == "OK" || response.Status == "SUCCESS")
            {
                MessageBox.Show(response.Message, IxtedexResources.OperationSuccessfullySentToServer, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                if (request.IsTemporarySubmission)
                    return;

                if (scanTypes.Any())
                    ScanItemInProgressDAO.Instance.DeleteAllByScanType(scanTypes);
                if (scanTypes.Contains(ScanType.INVENTORY))
                    IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = false;
                if (scanTypes.Contains(ScanType.INVENTORY_OTHERS))
                    IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers = false;

                IxtedexMobileAppMainForm mainForm = userControl.Parent.Parent as IxtedexMobileAppMainForm;
                mainForm.LoadUC(mainForm.ucHome);
            }
            else if (!string.IsNullOrEmpty(response.Message))
            {
                MessageBox.Show(response.Message, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Refresh of the local lists

        /// <summary>
        /// Replaces the local products with the back office's. From the settings screen the URL is
        /// the one being typed.
        /// </summary>
        public static IxtedexAPIResult RefreshProductList(TextBox apiUrlTextBox)
        {
            return WithApiUrl(apiUrlTextBox, delegate
            {
                IxtedexUITools.ShowLoadingForm();
                try
                {
                    List<Product> products = APIProductDAO.Instance.GetAll();
                    if (!products.Any())
                        return new IxtedexAPIResult() { Success = false, Message = IxtedexResources.NoInternetConnection };

                    ProductDAO.Instance.DeleteAll("");
                    ProductDAO.Instance.BulkInsert(products);
                    return new IxtedexAPIResult() { Success = true, Message = IxtedexResources.InformationSaved };
                }
                finally
                {
                    IxtedexUITools.HideLoadingForm();
                }
            });
        }

        /// <summary>
        /// Replaces the local stores with the back office's, then refills the combo box. The company
        /// of a store comes in Order.
        /// </summary>
        public static void RefreshStoreList(ComboBox storeComboBox, TextBox apiUrlTextBox, bool avoidCurrentStoreAndAddEmpty, bool avoidWarehouse)
        {
            WithApiUrl(apiUrlTextBox, delegate
            {
                IxtedexUITools.ShowLoadingForm();
                IxtedexListResponse response = DoRequest<IxtedexListResponse>(new IxtedexAPIRequest() { Cmd = "list_store" });
                if (response.Status == "OK" && response.Items.Any())
                {
                    StoreDAO.Instance.DeleteAll("");
                    StoreDAO.Instance.BulkInsert(response.Items.Select(c => new Store() { IxtedexId = c.Value, Name = c.Label, CompanyId = c.Order }).ToList());
                }
                IxtedexUITools.HideLoadingForm();
                return null;
            });
            IxtedexUITools.RefreshStoreComboBox(storeComboBox, avoidCurrentStoreAndAddEmpty, avoidWarehouse);
        }

        /// <summary>
        /// Replaces the local reasons for return with the back office's (Label in English,
        /// ValueString in French), then refills the combo box.
        /// </summary>
        public static void RefreshReasonsForReturnList(ComboBox reasonsComboBox)
        {
            IxtedexUITools.ShowLoadingForm();
            IxtedexListResponse response = DoRequest<IxtedexListResponse>(new IxtedexAPIRequest() { Cmd = "list_reason_for_return" });
            if (response.Status == "OK" && response.Items.Any())
            {
                ReasonForReturnDAO.Instance.DeleteAll("");
                ReasonForReturnDAO.Instance.BulkInsert(response.Items.Select(c => new ReasonForReturn() { IxtedexId = c.Value, Reference = c.Reference, LabelEN = c.Label, LabelFR = c.ValueString }).ToList());
            }
            IxtedexUITools.HideLoadingForm();
            IxtedexUITools.RefreshReasonForReturnComboBox(reasonsComboBox);
        }

        /// <summary>
        /// Runs the work against the URL typed in the box, when one is given, with the same
        /// workspace shorthand as the settings screen; the saved URL is put back afterwards.
        /// </summary>
        private static IxtedexAPIResult WithApiUrl(TextBox apiUrlTextBox, Func<IxtedexAPIResult> work)
        {
            string savedUrl = IxtedexMobileAppConfiguration.Instance.APIURL;
            if (apiUrlTextBox != null && !string.IsNullOrEmpty(apiUrlTextBox.Text))
            {
                string url = apiUrlTextBox.Text;
                if (!url.StartsWith("https://"))
                    url = "https://crm." + url + ".vendor.example";
                IxtedexMobileAppConfiguration.Instance.APIURL = url;
            }
            try
            {
                return work();
            }
            finally
            {
                IxtedexMobileAppConfiguration.Instance.APIURL = savedUrl;
            }
        }

        #endregion
    }
}
