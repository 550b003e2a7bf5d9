/*
 * Exercises the request layer against the back office: a request that succeeds and one sent to a
 * stopped server, the stock count reported per store, a product refresh, and sending scans as a
 * temporary or a final submission. Each test checks both the reply and the local rows left behind.
 * xUnit builds a new instance of the class for every test, so the constructor's Prepare runs
 * before each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Modules.Main;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    public class BackOfficeTests
    {
        public BackOfficeTests()
        {
            TestEnvironment.Prepare(GUNAppConfigurationType.VAUBAN);
        }

        [Fact]
        public void ARequestRoundTripsAndAFailureAnswersError()
        {
            IxtedexListResponse stores = APIRequestHandler.DoRequest<IxtedexListResponse>(new IxtedexAPIRequest() { Cmd = "list_store" });
            Assert.Equal("OK", stores.Status);
            Assert.Contains(stores.Items, c => c.Label == "Zalmero Depot");

            // With the server stopped, DoRequest called with true answers a response whose Status
            // is ERROR, and GetInventoryCountInStore answers -1 instead of a count.
            IxtedexMobileAppConfiguration.Instance.APIURL = TestEnvironment.StoppedBackOffice;
            IxtedexListResponse failed = APIRequestHandler.DoRequest<IxtedexListResponse>(new IxtedexAPIRequest() { Cmd = "list_store" }, true);
            Assert.Equal("ERROR", failed.Status);
            Assert.Equal(-1, APIRequestHandler.GetInventoryCountInStore(1));
        }

        [Fact]
        public void TheInventoryCountIsTheBackOfficeCount()
        {
            // The count for store 3 is read before and after one voucher with a single item of
            // quantity 1, so it must grow by exactly 1; the GUID gives a batch number that no
            // earlier run has used.
            int before = APIRequestHandler.GetInventoryCountInStore(3);
            Assert.True(before >= 0);
            var response = APIRequestHandler.DoRequest<IxtedexAPIResponse>(new GUNVoucherAPIRequest()
            {
                StoreId = 3,
                SupplierId = 501,
                Items = new List<ItemScan>() { new ItemScan() { BarcodeScanned = "x", Quantity = 1, BatchNumber = "B" + Guid.NewGuid().ToString("N"), Product = new Product() { IxtedexId = 1002 } } }
            });
            Assert.Equal("OK", response.Status);
            Assert.Equal(before + 1, APIRequestHandler.GetInventoryCountInStore(3));
        }

        [Fact]
        public void RefreshingProductsReplacesThem()
        {
            // Refreshing twice leaves the same product count, so a refresh replaces the rows
            // rather than adding to them, and that count equals the number of items all_products
            // returns.
            Assert.True(APIRequestHandler.RefreshProductList(null).Success);
            int count = ProductDAO.Instance.GetAll("", "", null, "").Count;
            Assert.True(APIRequestHandler.RefreshProductList(null).Success);
            Assert.Equal(count, ProductDAO.Instance.GetAll("", "", null, "").Count);
            Assert.Equal(APIRequestHandler.DoRequest<IxtedexListResponse>(new IxtedexAPIRequest() { Cmd = "all_products" }).Items.Count, count);
        }

        [Fact]
        public void SendingScansDeletesOnlyTheSentTypesUnlessTheSubmissionIsTemporary()
        {
            var inventory = new List<ScanType>() { ScanType.INVENTORY };
            var delivery = new List<ScanType>() { ScanType.DELIVERY };
            // Starts from exactly one INVENTORY row and one DELIVERY row, so each Single and Empty
            // below counts a single row.
            ScanItemInProgressDAO.Instance.DeleteAllByScanType(new List<ScanType>() { ScanType.INVENTORY, ScanType.DELIVERY });
            foreach (ScanType type in new[] { ScanType.INVENTORY, ScanType.DELIVERY })
                ScanItemInProgressDAO.Instance.Insert(new ScanItemInProgress() { BarCode = "12345678901", DateScan = DateTime.Now, ScanType = (int)type, Quantity = 1 });

            using (var mainForm = new IxtedexMobileAppMainForm())
            {
                mainForm.Show();
                var screen = new UserControl();
                mainForm.LoadUC(screen);
                IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = true;
                // send reads the INVENTORY rows afresh on each call and passes the same inventory
                // list as the scan types to handle, so DELIVERY rows are never sent.
                Func<bool, List<string>> send = temporary => Ui.Answering(DialogResult.OK, () => APIRequestHandler.HandleSendScan(new ScanIxtedexAPIRequest()
                {
                    FromStoreId = 2,
                    ScannedItems = ScanItemInProgressDAO.Instance.GetAllByScanTypes(inventory),
                    IsTemporarySubmission = temporary
                }, inventory, screen));

                // A temporary submission keeps the row, the in-progress flag and the current
                // screen.
                Assert.Single(send(true));
                Assert.Single(ScanItemInProgressDAO.Instance.GetAllByScanTypes(inventory));
                Assert.True(IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress);
                Assert.Same(screen, mainForm.CurrentUserControl);

                // The final submission deletes the INVENTORY row but not the DELIVERY one, clears
                // the flag and shows the home screen.
                Assert.Single(send(false));
                Assert.Empty(ScanItemInProgressDAO.Instance.GetAllByScanTypes(inventory));
                Assert.Single(ScanItemInProgressDAO.Instance.GetAllByScanTypes(delivery));
                Assert.False(IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress);
                Assert.IsType<UCHome>(mainForm.CurrentUserControl);
            }
            // Removes the DELIVERY row that the final send left in place.
            ScanItemInProgressDAO.Instance.DeleteAllByScanType(delivery);
        }
    }
}
