/*
 * Drives screens as a user would: each test opens one on the main form, feeds it scans or clicks
 * through the Ui helpers, then checks the next screen, the list lines or the messages shown.
 */
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Modules.Delivery;
using Ixtedex.Mobile.App.Modules.Inventory;
using Ixtedex.Mobile.App.Modules.Main;
using Ixtedex.Mobile.App.Modules.Scan;
using Ixtedex.Mobile.App.Resources;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets a freshly prepared environment.
        /// </summary>
        public ScreenTests()
        {
            TestEnvironment.Prepare(GUNAppConfigurationType.BELNENOR);
        }

        [Fact]
        public void TheStockChoiceOpensItsThreeScreens()
        {
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.BELNENOR, new UCStockMvtChoice()))
            {
                foreach (var choice in new[] { "stockMvtBtn:UCStockMouvement", "changeLocationBtn:UCStockMvtIxtedexGUN", "deliveriesToStoreBtn:UCDeliveryToStoreChoice" })
                {
                    // Reloading first makes every click start from the choice screen, not from the
                    // screen the last click opened.
                    mainForm.LoadUC(new UCStockMvtChoice());
                    Ui.Click(mainForm.CurrentUserControl, choice.Split(':')[0]);
                    Assert.Equal(choice.Split(':')[1], mainForm.CurrentUserControl.GetType().Name);
                }
            }
        }

        [Fact]
        public void ASupplierDeliverySendsTheScannedLinesWithTheSupplier()
        {
            var screen = new UCItemScan(new Supplier() { IxtedexId = 502, Label = "Dairy North" });
            using (var mainForm = TestEnvironment.OpenMainForm(GUNAppConfigurationType.BELNENOR, screen))
            {

                screen.SetScan("5412345678946");
                // Identical reads merge into one line of 2.000; the third read gives a second line
                // of 1.000 with LOT42 in its third column.
                screen.SetScan("5412345678946");
                screen.SetScan("0105412345678908" + "17261231" + "10LOT42");
                // The third scan leaves a ScanItemDetail dialog open, which must be validated to
                // add its line.
                Ui.Click(Ui.OpenForm<ScanItemDetail>(), "validateBtn");
                ListView lines = Ui.Find<ListView>(screen, "itemsListView");
                Assert.Equal(new[] { "2.000", "1.000" }, lines.Items.Cast<ListViewItem>().Select(c => c.Text));
                Assert.Equal("LOT42", lines.Items[1].SubItems[2].Text);

                // Each message box is answered Yes; shown lists their texts in order.
                var shown = Ui.Answering(DialogResult.Yes, () => Ui.Click(screen, "submitBtn"));
                Assert.Equal(string.Format(IxtedexResources.AreYouSureSubmit, 2), shown[0]);
                Assert.Equal("2 line(s) received from supplier 502", shown[1]);
                Assert.IsType<UCHome>(mainForm.CurrentUserControl);
            }
        }

        [Fact]
        public void TheLocationDialogReturnsTheScannedLocationAndRefusesABadCode()
        {
            var line = new ListItemVoucherStore() { ProductLabel = "Milk 1L", Quantity = 4, Location = Location.GetLocationFromBarCode("LOC-A%1%02%1%1") };
            using (var dialog = new StoreScanItemDetail(line))
            {
                // Nothing is validated before a scan, though the line already has a location.
                Assert.Null(dialog.GetVoucherLine().ValidatedLocation);
                dialog.SetScan("LOC-C%1%03%2%1");
                // The product code is refused: the label shows the error and the earlier location
                // split by dashes, and that location stays validated.
                dialog.SetScan("5412345678922");
                Assert.Equal(IxtedexResources.WrongLocationBarcode + "\r\nC - 1 - 03 - 2 - 1", Ui.Find<Label>(dialog, "scannedLocationLabel").Text);
                Assert.Equal("LOC-C%1%03%2%1", dialog.GetVoucherLine().ValidatedLocation.GetBarCode());
            }
        }
    }
}
