/*
 * Runs an inventory on the main form. Box scans are stored as rows in progress, and leaving the
 * inventory screen and then reopening it offers the stored rows again and shows their count. The
 * finally block removes those rows and clears the in-progress flag whatever the outcome.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Modules.Inventory;
using Ixtedex.Mobile.App.Resources;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    public class InventoryTests
    {
        private const string Box = "000000123450001005000000777001250261231";

        [Fact]
        public void AnInventoryRecordsBoxScansAndOffersThemAgainOnTheNextOpening()
        {
            TestEnvironment.Prepare(GUNAppConfigurationType.ZALMERO);
            var inventory = new List<ScanType>() { ScanType.INVENTORY };
            ScanItemInProgressDAO.Instance.DeleteAllByScanType(inventory);
            try
            {
                using (var mainForm = new IxtedexMobileAppMainForm())
                {
                    mainForm.Show();
                    mainForm.LoadUC(new UCInventory());
                    var screen = (UCInventory)mainForm.CurrentUserControl;
                    // The same box scanned twice plus one other code must end as exactly two
                    // stored rows.
                    screen.SetScan(Box);
                    screen.SetScan(Box);
                    screen.SetScan("00000012346");
                    Assert.True(Ui.PumpUntil(() => ScanItemInProgressDAO.Instance.GetAllByScanTypes(inventory).Count == 2));
                    Assert.True(IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress);

                    mainForm.LoadUC(mainForm.ucHome);
                    // Reopening with rows in progress is answered Yes once, and the status label
                    // then shows the stored count of 2.
                    List<string> shown = Ui.Answering(DialogResult.Yes, () => mainForm.LoadUC(new UCInventory()));
                    Assert.Single(shown);
                    Assert.Equal(string.Format(IxtedexResources.ScanInProgressNumberOfItems, 2), Ui.Find<Label>(mainForm.CurrentUserControl, "statusLabel").Text);
                }
            }
            finally
            {
                ScanItemInProgressDAO.Instance.DeleteAllByScanType(inventory);
                IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = false;
            }
        }
    }
}
