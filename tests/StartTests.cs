/*
 * Checks startup: the main form opens on the home screen with the assembly version in its bottom
 * label, and a line read from standard input, used as the scanner feed, reaches the current screen
 * as a cleaned barcode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Modules.Inventory;
using Ixtedex.Mobile.App.Modules.Main;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainFormStartsOnHomeWithTheVersionInTheBottomLabel()
        {
            TestEnvironment.Prepare(GUNAppConfigurationType.VAUBAN);
            using (var mainForm = new IxtedexMobileAppMainForm())
            {
                Assert.IsType<UCHome>(mainForm.CurrentUserControl);
                string label = Ui.Find<Label>(mainForm, "storeLabel").Text;
                Assert.EndsWith(" / " + typeof(IxtedexMobileAppMainForm).Assembly.GetName().Version, label);
            }
        }

        [Fact]
        public void AScannerReadReachesTheCurrentScreenCleaned()
        {
            TestEnvironment.Prepare(GUNAppConfigurationType.VAUBAN);
            var types = new List<ScanType>() { ScanType.INVENTORY_OTHERS };
            // Clearing earlier rows keeps old scans from satisfying the wait below.
            ScanItemInProgressDAO.Instance.DeleteAllByScanType(types);
            TextReader standardInput = Console.In;
            // The read ">5412345678915" is expected to arrive as "05412345678915", with the
            // leading > dropped and a 0 added in front.
            Console.SetIn(new StringReader(">5412345678915\r\n"));
            try
            {
                using (var mainForm = new IxtedexMobileAppMainForm())
                {
                    mainForm.Show();
                    mainForm.LoadUC(new UCInventoryOther());
                    // The message loop is pumped so the form can process the input; the assertion
                    // fails if the row never appears.
                    Assert.True(Ui.PumpUntil(() => ScanItemInProgressDAO.Instance.GetAllByScanTypes(types).Count > 0));
                    ScanItemInProgress scan = ScanItemInProgressDAO.Instance.GetAllByScanTypes(types)[0];
                    Assert.Equal("05412345678915", scan.BarCode);
                }
            }
            finally
            {
                // Standard input, the stored scans and the inventory flag are restored so later
                // tests don't inherit them.
                Console.SetIn(standardInput);
                ScanItemInProgressDAO.Instance.DeleteAllByScanType(types);
                IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers = false;
            }
        }
    }
}
