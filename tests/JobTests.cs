/*
 * Walks each job of the home screen end to end on the main form. Each test opens the form in a
 * chosen mode on the job's first screen, steps through it by control names, and then checks the
 * screen it ends on, the messages it gets and what the back office received. Several tests also
 * repeat a step with the back office stopped and expect only NoInternetConnection. OpenSettings,
 * Offline and Scan are shared steps: Offline puts the normal API URL back even when its action
 * throws, and Scan fits only the first scan on a fresh screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Modules.Admin;
using Ixtedex.Mobile.App.Modules.Delivery;
using Ixtedex.Mobile.App.Modules.Inventory;
using Ixtedex.Mobile.App.Modules.Main;
using Ixtedex.Mobile.App.Modules.Scan;
using Ixtedex.Mobile.App.Model.Utils.Device;
using Ixtedex.Mobile.App.Resources;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    /// <summary>The jobs of the home screen, each run through its screens against the stub back office.</summary>
    public class JobTests
    {
        [Fact]
        public void AChangeOfLocationMovesTheStockAndRefusesTheSameLocation()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.BELNENOR, new UCStockMvtIxtedexGUN()))
            {
                ((UCStockMvtIxtedexGUN)mainForm.CurrentUserControl).SetScan("LOC-C%1%03%2%1");
                Ui.Click(mainForm.CurrentUserControl, "submitChangeBtn");
                var items = Assert.IsType<UCStockMvtIxtedexGUNProductList>(mainForm.CurrentUserControl);

                // A destination equal to the first location is refused with LocationAreTheSame and
                // the screen stays put; a different destination moves the one line and returns
                // home.
                items.SetScan("LOC-C%1%03%2%1");
                Assert.Equal(new[] { IxtedexResources.LocationAreTheSame }, Ui.Answering(DialogResult.OK, () => Ui.Click(items, "submitChangeBtn")));
                items.SetScan("LOC-E%9%01%1%1");
                Assert.Equal(new[] { "1 line(s) moved" }, Ui.Answering(DialogResult.OK, () => Ui.Click(items, "submitChangeBtn")));
                Assert.IsType<UCHome>(mainForm.CurrentUserControl);
            }
            // After the form is closed, the back office lists the moved product at the destination
            // location.
            Assert.Contains(APILocationDAO.Instance.GetItemsAtLocation(Location.GetLocationFromBarCode("LOC-E%9%01%1%1"), 1), c => c.Product == "Cheese 200g");
        }

        [Fact]
        public void AnInternalDeliveryWithTheExpectedBoxesIsClosed()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.ZALMERO, new UCDelivery()))
            {
                UserControl screen = mainForm.CurrentUserControl;
                // The first delivery in the refreshed list is checked and kept, so that its box
                // count and follow-up number can be used below.
                Ui.Click(screen, "refreshDeliveryListBtn");
                ListViewItem first = Ui.Find<ListView>(screen, "deliveryListView").Items[0];
                var delivery = (VoucherAPI)first.Tag;
                first.Checked = true;

                // The dialog is given the delivery's own NumberOfItems as the box count, which
                // closes the delivery; afterwards it no longer appears in GetAll.
                Ui.Answering(DialogResult.OK, () => Ui.Click(screen, "manageDeliveryBtn"), form =>
                {
                    Ui.Find<TextBox>(form, "numberOfBoxesInDeliveryTextbox").Text = delivery.NumberOfItems.ToString();
                    Ui.Click(form, "manageDeliveryBtn");
                });
                Assert.IsType<UCHome>(mainForm.CurrentUserControl);
                Assert.DoesNotContain(APIVoucherAPIDAO.Instance.GetAll(1, ""), c => c.FollowUpNumber == delivery.FollowUpNumber);
            }
        }

        [Fact]
        public void AVoucherIsPreparedLineByLine()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.BELNENOR, new UCVoucherChoice()))
            {
                // The first refresh is online and fills the list. The second, with the back office
                // stopped, must show only NoInternetConnection, and the list from the first
                // refresh is still used after it.
                Ui.Click(mainForm.CurrentUserControl, "refreshVoucherListBtn");
                Assert.Equal(new[] { IxtedexResources.NoInternetConnection }, Offline(() => Ui.Click(mainForm.CurrentUserControl, "refreshVoucherListBtn")));
                ComboBox vouchers = Ui.Find<ComboBox>(mainForm.CurrentUserControl, "voucherComboBox");
                // The voucher with follow-up number 6001 is taken from that list and kept for the
                // checks at the end.
                vouchers.SelectedItem = ((List<VoucherAPI>)vouchers.DataSource).Single(c => c.FollowUpNumber == 6001);
                var voucher = (VoucherAPI)vouchers.SelectedItem;
                Ui.Click(mainForm.CurrentUserControl, "handleDeliveryBtn");
                var screen = Assert.IsType<UCVoucherPrepare>(mainForm.CurrentUserControl);

                // An emptied quantity box counts as zero for a scan, and is refused by Validate.
                using (var detail = new VoucherLineScanDetail(screen.VoucherLines.Single(c => c.ProductId == 1001), false))
                {
                    detail.Show();
                    TextBox quantity = Ui.Find<TextBox>(detail, "quantityTextBox");
                    quantity.Text = "";
                    // Each scan starts from an emptied box, so it reads 0 plus 1 and the second
                    // scan also ends at 1, not 2. Validating with the box empty gives
                    // InvalidQuantity and leaves DialogResult other than OK.
                    detail.SetScan("05412345678908");
                    quantity.Text = "";
                    detail.SetScan("05412345678908");
                    Assert.Equal(1m, decimal.Parse(quantity.Text));
                    quantity.Text = "";
                    Assert.Equal(new[] { IxtedexResources.InvalidQuantity }, Ui.Answering(DialogResult.OK, () => Ui.Click(detail, "validateBtn")));
                    Assert.NotEqual(DialogResult.OK, detail.DialogResult);
                }

                // Each line form that opens is filled by scanning the barcode of that line's
                // product from the local product table, and then validated.
                Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "startPickingBtn"), form =>
                {
                    var line = (VoucherLineScanDetail)form;
                    line.SetScan(ProductDAO.Instance.GetByIxtedexId(line.VoucherLine.ProductId).BarCode);
                    Ui.Click(form, "validateBtn");
                });
                // newLineBtn adds a line for a product the voucher did not list; the request
                // checked at the end shows it as product 1009.
                Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "newLineBtn"), form =>
                {
                    ((VoucherLineScanDetail)form).SetScan("4006381333931");
                    Ui.Click(form, "validateBtn");
                });
                // Validating the voucher must end with Voucher prepared, drop it from the back
                // office's deliveries to prepare, and remove the local copy found by follow-up
                // number.
                List<string> shown = Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "validateBtn"));
                Assert.Equal("Voucher prepared", shown.Last());
                Assert.DoesNotContain(APIVoucherAPIDAO.Instance.GetDeliveriesToPrepare(1), c => c.IxtedexId == voucher.IxtedexId);
                Assert.Null(VoucherAPIDAO.Instance.GetByFollowUpNumber(voucher.FollowUpNumber));
            }
            // The added line for product 1009 must go out in the prepare_voucher request with a
            // VoucherLineId below zero.
            JToken newLine = StubBackOffice.LastRequest("prepare_voucher")["VoucherLines"].Single(c => (int)c["ProductId"] == 1009);
            Assert.True((int)newLine["VoucherLineId"] < 0);
        }

        [Fact]
        public void DeliveriesToStoreArePutAwayAtTheScannedLocations()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.BELNENOR, new UCDeliveryToStoreChoice()))
            {
                // Every listed delivery is checked, so the store screen handles the lines of all
                // of them.
                foreach (ListViewItem delivery in Ui.Find<ListView>(mainForm.CurrentUserControl, "deliveryListView").Items)
                    delivery.Checked = true;
                Ui.Click(mainForm.CurrentUserControl, "manageDeliveryBtn");
                var screen = Assert.IsType<UCVouchersStore>(mainForm.CurrentUserControl);

                // Each row goes to its expected location; the row that expects none goes to F.
                Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "startPickingBtn"), form =>
                {
                    Location expected = ((StoreScanItemDetail)form).GetVoucherLine().Location;
                    ((StoreScanItemDetail)form).SetScan(expected != null ? expected.GetBarCode() : "LOC-F%1%01%1%1");
                    Ui.Click(form, "validateBtn");
                });
                List<string> shown = Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "validateBtn"));
                Assert.Equal("5 line(s) stored", shown.Last());
            }
            // GetDeliveriesToStore(1) must be empty once every line has been stored.
            Assert.Empty(APIVoucherAPIDAO.Instance.GetDeliveriesToStore(1));
            var stored = StubBackOffice.LastRequest("store_vouchers")["VoucherLines"].Select(c => c["VoucherLineId"] + " " + c["ValidatedLocation"]["Zone"]);
            Assert.Equal(new[] { "11 A", "12 C", "13 B", "14 D", "15 F" }, stored.OrderBy(c => c));
            // The line with no expected location ends up at F in the back office.
            Assert.Contains(APILocationDAO.Instance.GetItemsAtLocation(Location.GetLocationFromBarCode("LOC-F%1%01%1%1"), 1), c => c.Product == "Chocolate bar");
        }

        [Fact]
        public void AFullInventoryIsCountedAndSent()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.BELNENOR, new UCInventoryFull()))
            {
                var screen = (UCInventoryFull)mainForm.CurrentUserControl;
                // Two scans of the same code add up on one line; after the detail form is
                // validated, the first list column shows 2 with three decimals, as 2.000.
                screen.SetScan("5412345678946");
                screen.SetScan("5412345678946");
                Ui.Click(Ui.OpenForm<InventoryScanItemDetail>(), "validateBtn");
                Assert.Equal("2.000", Ui.Find<ListView>(screen, "itemsInInventoryListView").Items[0].Text);

                // Submitting records the one line and empties the list.
                List<string> shown = Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "inventorySubmitBtn"));
                Assert.Equal("Inventory of 1 line(s) recorded", shown.Last());
                Assert.Empty(Ui.Find<ListView>(screen, "itemsInInventoryListView").Items);
            }
        }

        [Fact]
        public void WasteIsScannedWithItsReason()
        {
            var waste = new List<ScanType>() { ScanType.STOCK_MVT_OUT_WASTE_SCRAPS };
            // Waste rows are cleared before and after, so the Single below counts only this test's
            // row.
            ScanItemInProgressDAO.Instance.DeleteAllByScanType(waste);
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.PALLET, new UCHome()))
            {
                mainForm.LoadUC(mainForm.ucHome);
                // In this mode the goods-out button opens UCInventory for waste scans.
                Ui.Click(mainForm.ucHome, "handleDeliveryOutBtn");
                var screen = Assert.IsType<UCInventory>(mainForm.CurrentUserControl);

                // The scan opens a reason dialog, where the reasons are refreshed and the second
                // one is chosen and validated; the stored row must then carry a ReasonForReturnId
                // above 0.
                Ui.Answering(DialogResult.OK, () =>
                {
                    screen.SetScan("00000012399");
                    Assert.True(Ui.PumpUntil(() => ScanItemInProgressDAO.Instance.GetAllByScanTypes(waste).Any()));
                }, form =>
                {
                    Ui.Click(form, "refreshReasonsList");
                    Ui.Find<ComboBox>(form, "reasonsComboBox").SelectedIndex = 1;
                    Ui.Click(form, "validateBtn");
                });
                Assert.True(ScanItemInProgressDAO.Instance.GetAllByScanTypes(waste).Single().ReasonForReturnId > 0);
            }
            ScanItemInProgressDAO.Instance.DeleteAllByScanType(waste);
        }

        [Fact]
        public void AStockTransferToAnotherStoreIsSent()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.ZALMERO, new UCStockMouvement()))
            {
                ComboBox stores = Ui.Find<ComboBox>(mainForm.CurrentUserControl, "storeComboxBox");
                stores.SelectedItem = ((List<Store>)stores.DataSource).Single(c => c.Name == "Ixtedex Namur");
                Ui.Click(mainForm.CurrentUserControl, "transfertOutStoreBtn");
                var screen = Assert.IsType<UCInventory>(mainForm.CurrentUserControl);
                Assert.Equal(ScanType.STOCK_MVT_OUT_TRANSFER, screen.ScanType);

                // One scan, confirmed with Yes, is sent and acknowledged as 1 scan(s) received
                // before the home screen returns.
                screen.SetScan("00000012398");
                Assert.True(Ui.PumpUntil(() => Ui.Find<Label>(screen, "statusLabel").Text == string.Format(IxtedexResources.ScanInProgressNumberOfItems, 1)));
                List<string> shown = Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "submitScan"));
                Assert.Equal("1 scan(s) received", shown.Last());
                Assert.IsType<UCHome>(mainForm.CurrentUserControl);
            }
            // With the current store missing from the list, only the placeholder is offered.
            IxtedexMobileAppConfiguration.Instance.CurrentStoreId = 99;
            using (var screen = new UCStockMouvement())
                Assert.Equal(new[] { "---" }, ((List<Store>)Ui.Find<ComboBox>(screen, "storeComboxBox").DataSource).Select(c => c.Name));
        }

        [Fact]
        public void AUserIsChosenFromTheBackOfficeList()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.BELNENOR, new UCUser()))
            {
                // The online refresh comes first; the offline one must then show only
                // NoInternetConnection and leave the list usable.
                Ui.Click(mainForm.CurrentUserControl, "refreshUserListBtn");
                Assert.Equal(new[] { IxtedexResources.NoInternetConnection }, Offline(() => Ui.Click(mainForm.CurrentUserControl, "refreshUserListBtn")));
                ComboBox users = Ui.Find<ComboBox>(mainForm.CurrentUserControl, "userComboBox");
                users.SelectedItem = ((List<User>)users.DataSource).Single(c => c.Label == "Bruno Lefevre");
                // Logging in with the chosen user sets CurrentUserId to that user's id, 102, and
                // the store label of the main form then shows the user's label.
                Ui.Click(mainForm.CurrentUserControl, "loginBtn");
                Assert.Equal(102, IxtedexMobileAppConfiguration.Instance.CurrentUserId);
                Assert.IsType<UCHome>(mainForm.CurrentUserControl);
                Assert.Contains("Bruno Lefevre", Ui.Find<Label>(mainForm, "storeLabel").Text);
            }
        }

        [Fact]
        public void TheSettingsAreSavedAndHomeShowsTheButtonsOfTheMode()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.PALLET, new UCHome()))
            {
                // With APIURL null, saving is refused with MustFillAllFields and nothing is
                // written, so APIURL stays null.
                IxtedexMobileAppConfiguration.Instance.APIURL = null;
                UserControl settings = OpenSettings(mainForm);
                Assert.Equal(new[] { IxtedexResources.MustFillAllFields }, Ui.Answering(DialogResult.OK, () => Ui.Click(settings, "saveConfigurationBtn")));
                Assert.Null(IxtedexMobileAppConfiguration.Instance.APIURL);

                Ui.Find<TextBox>(settings, "apiUrlTextBox").Text = TestEnvironment.ApiUrl;
                ComboBox stores = Ui.Find<ComboBox>(settings, "storeComboxBox");
                stores.SelectedItem = ((List<Store>)stores.DataSource).Single(c => c.IxtedexId == 1);
                // Index 1 of the mode list selects the mode asserted below, whose home screen
                // shows Deliveries, hides the goods-out button and shows the product refresh
                // button.
                Ui.Find<ComboBox>(settings, "gunAppTypeSelectList").SelectedIndex = 1;
                Ui.Answering(DialogResult.OK, () => Ui.Click(settings, "saveConfigurationBtn"));
                Assert.Same(mainForm.ucHome, mainForm.CurrentUserControl);
                Assert.Equal(GUNAppConfigurationType.ALNEVIA, IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration);
                Assert.Equal("Deliveries", Ui.Find<Button>(mainForm.ucHome, "deliveryBtn").Text);
                Assert.False(Ui.Find<Button>(mainForm.ucHome, "handleDeliveryOutBtn").Visible);
                Assert.True(Ui.Find<Button>(mainForm.ucHome, "productListRefreshBtn").Visible);

                IxtedexMobileAppConfiguration.Instance.CurrentUserId = 101;
                settings = OpenSettings(mainForm);
                // Saving again with index 2 keeps the home screen but gives it the supplier
                // delivery label and a visible Vouchers to prepare button.
                Ui.Find<ComboBox>(settings, "gunAppTypeSelectList").SelectedIndex = 2;
                Ui.Answering(DialogResult.OK, () => Ui.Click(settings, "saveConfigurationBtn"));
                Assert.Same(mainForm.ucHome, mainForm.CurrentUserControl);
                Assert.Equal(IxtedexResources.SupplierDeliveryMgt, Ui.Find<Button>(mainForm.ucHome, "deliveryBtn").Text);
                Button extra = Ui.Find<Button>(mainForm.ucHome, "handleDeliveryOutBtn");
                Assert.True(extra.Visible);
                Assert.Equal("Vouchers to prepare", extra.Text);
            }
        }

        [Fact]
        public void TheAdminLockRefusesAWrongPasswordAndOpensTheSettingsOnTheRightOne()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.VAUBAN, new UCHome()))
            {
                string refused = null;
                bool locked = false;
                // The first, wrong password must leave the lock form visible with DialogResult
                // None and show the invalid-password text; the second, right one closes it so that
                // UCConfiguration loads.
                Ui.Answering(DialogResult.OK, () => mainForm.LoadUC(new UCConfiguration()), form =>
                {
                    Ui.Find<TextBox>(form, "passwordTxt").Text = "1234";
                    Ui.Click(form, "btnLogin");
                    refused = Ui.Find<Label>(form, "invalidPasswordLabel").Text;
                    locked = form.Visible && form.DialogResult == DialogResult.None;
                    Ui.Find<TextBox>(form, "passwordTxt").Text = "ADMIN_PASSWORD_PLACEHOLDER";
                    Ui.Click(form, "btnLogin");
                });
                Assert.Equal("Invalid password.", refused);
                Assert.True(locked);
                Assert.IsType<UCConfiguration>(mainForm.CurrentUserControl);
            }
        }

        [Fact]
        public void TheWifiProfileIsAddedOnceToTheDriverRegistry()
        {
            const string configs = @"Comm\SDCCF10G1\Parms\Configs";
            // Both calls must succeed and leave the same state, with the profile at Config03 and
            // NumConfigs and ActiveConfig both 3, so the second call adds nothing.
            Assert.True(WifiUtils.AddIxtedexWifi());
            RegistryKey key = Registry.LocalMachine.OpenSubKey(configs);
            Assert.Equal("IXTEDEX_HIDDEN", Registry.LocalMachine.OpenSubKey(configs + @"\Config03").GetValue("SSID"));
            Assert.Equal(new object[] { 3, 3 }, new[] { key.GetValue("NumConfigs"), key.GetValue("ActiveConfig") });

            Assert.True(WifiUtils.AddIxtedexWifi());
            key = Registry.LocalMachine.OpenSubKey(configs);
            Assert.Equal(new object[] { 3, 3 }, new[] { key.GetValue("NumConfigs"), key.GetValue("ActiveConfig") });
        }

        [Fact]
        public void AnInventoryOfOtherProductsIsSentAndCleared()
        {
            var others = new List<ScanType>() { ScanType.INVENTORY_OTHERS };
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.ALNEVIA, new UCHome()))
            {
                mainForm.LoadUC(mainForm.ucHome);
                Ui.Click(mainForm.ucHome, "inventoryBtn");
                var screen = Assert.IsType<UCInventoryOther>(mainForm.CurrentUserControl);
                // Three scans of one code and one of another: the status counts all four scans,
                // while the sendscan request groups them into two items with quantities 3 and 1,
                // in scan order.
                foreach (string code in new[] { "5412345678915", "5412345678915", "5412345678915", "05412345678908" })
                    screen.SetScan(code);
                Assert.True(Ui.PumpUntil(() => Ui.Find<Label>(screen, "statusLabel").Text == string.Format(IxtedexResources.ScanInProgressNumberOfItems, 4)));

                // Submitting through the dialog's yesBtn sends the scans and clears the local
                // rows.
                Ui.Answering(DialogResult.OK, () => Ui.Click(screen, "submitScan"), form => Ui.Click(form, "yesBtn"));
                Assert.Empty(ScanItemInProgressDAO.Instance.GetAllByScanTypes(others));
            }
            var sent = StubBackOffice.LastRequest("sendscan")["ScannedItems"].Select(c => (int)c["ScanType"] + " " + c["BarCode"] + " " + (int)c["Quantity"]);
            Assert.Equal(new[] { "9 5412345678915 3", "9 05412345678908 1" }, sent);
        }

        [Fact]
        public void StockMovementsSendTheTransferInWithTheGoodsOutAndEachOutOnItsOwn()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.ALNEVIA, new UCHome()))
            {
                mainForm.LoadUC(mainForm.ucHome);
                Ui.Click(mainForm.ucHome, "stockBtn");
                // A transfer in is scanned and submitted, which leads to a goods-out screen; only
                // when that screen is submitted does a single sendscan request carry both scan
                // types together.
                Ui.Click(mainForm.CurrentUserControl, "transferInBtn");
                Scan(mainForm, "5412345678946");
                Ui.Click(mainForm.CurrentUserControl, "submitScan");
                var goodsOut = Assert.IsType<UCInventoryOther>(mainForm.CurrentUserControl);
                Assert.Equal(ScanType.STOCK_MVT_IN_TRANSFER_OUT, goodsOut.ScanType);
                Scan(mainForm, "5412345678960");
                Ui.Answering(DialogResult.Yes, () => Ui.Click(goodsOut, "submitScan"));
                // The types are sorted, so their order in the request does not matter.
                Assert.Equal(new[] { 2, 3 }, StubBackOffice.LastRequest("sendscan")["ScannedItems"].Select(c => (int)c["ScanType"]).OrderBy(c => c));

                Ui.Click(mainForm.ucHome, "stockBtn");
                // A waste out is sent in a request of its own, with one scan type, and returns to
                // home.
                Ui.Click(mainForm.CurrentUserControl, "transfertOutWasteBtn");
                Scan(mainForm, "5412345678977");
                Ui.Answering(DialogResult.Yes, () => Ui.Click(mainForm.CurrentUserControl, "submitScan"));
                Assert.Equal(new[] { 7 }, StubBackOffice.LastRequest("sendscan")["ScannedItems"].Select(c => (int)c["ScanType"]));
                Assert.Same(mainForm.ucHome, mainForm.CurrentUserControl);
            }
        }

        /// <summary>Opens the settings as the main form does, behind the admin lock, with the right password.</summary>
        private static UserControl OpenSettings(IxtedexMobileAppMainForm mainForm)
        {
            Ui.Answering(DialogResult.OK, () => mainForm.LoadUC(new UCConfiguration()), form =>
            {
                Ui.Find<TextBox>(form, "passwordTxt").Text = "ADMIN_PASSWORD_PLACEHOLDER";
                Ui.Click(form, "btnLogin");
            });
            return Assert.IsType<UCConfiguration>(mainForm.CurrentUserControl);
        }

        /// <summary>Runs the action with the back office out of reach; returns the messages shown.</summary>
        private static List<string> Offline(System.Action action)
        {
            // Restored in finally, so later steps of the same test reach the back office even if
            // the action throws.
            IxtedexMobileAppConfiguration.Instance.APIURL = TestEnvironment.StoppedBackOffice;
            try
            {
                return Ui.Answering(DialogResult.OK, action);
            }
            finally
            {
                IxtedexMobileAppConfiguration.Instance.APIURL = TestEnvironment.ApiUrl;
            }
        }

        private static void Scan(IxtedexMobileAppMainForm mainForm, string code)
        {
            var screen = (UCInventoryOther)mainForm.CurrentUserControl;
            screen.SetScan(code);
            // Waits for a count of exactly 1, so this helper fits only the first scan on a screen;
            // each call above uses a newly opened screen.
            Assert.True(Ui.PumpUntil(() => Ui.Find<Label>(screen, "statusLabel").Text == string.Format(IxtedexResources.ScanInProgressNumberOfItems, 1)));
        }
    }
}
