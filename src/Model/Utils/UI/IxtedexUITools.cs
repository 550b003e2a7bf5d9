/*
 * Static UI helpers. One shared loading form can be shown, given status text and hidden. Other
 * routines bind the store and return-reason lists, each topped by a placeholder entry, to combo
 * boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Modules.Main;
using Ixtedex.Mobile.App.Model.Common;


namespace Ixtedex.Mobile.App.Model.Utils.UI
{
    public class IxtedexUITools
    {
        private static LoadingForm _loadingForm;

        public static void ShowLoadingForm()
        {
            _loadingForm = new LoadingForm();
            _loadingForm.TopMost = true;
            _loadingForm.Show();
            // Update paints the form at once, so it is visible even while the caller keeps the UI
            // thread busy.
            _loadingForm.Update();
        }

        public static void HideLoadingForm()
        {
            if (_loadingForm != null)
            {
                _loadingForm.Close();
                _loadingForm.Dispose();
                _loadingForm = null;
            }
        }

        public static void SetStatusText(string text)
        {
            // Status text sent while no loading form is shown is ignored.
            if (_loadingForm != null)
            {
                _loadingForm.SetStatusText(text);
            }
        }


        public static void RefreshStoreComboBox(ComboBox storeComboBox, bool avoidCurrentStoreAndAddEmpty, bool avoidWarehouse)
        {
            var stores = StoreDAO.Instance.GetAll("", "", null, "Name");

            if (avoidCurrentStoreAndAddEmpty)
            {
                var currentStore = stores.FirstOrDefault(s => s.IxtedexId == IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
                
                // Keeps the stores of the current store's company other than the current store
                // itself; if the current store is not found, the list ends up holding only the
                // placeholder.
                stores = stores.Where(c => c.IxtedexId != IxtedexMobileAppConfiguration.Instance.CurrentStoreId && currentStore != null && c.CompanyId == currentStore.CompanyId).ToList();
                
                // Id -1 marks "no store chosen"; the IxtedexId is left unset.
                stores.Insert(0, new Store() { Id = -1, Name = "---" });
            }
            if (avoidWarehouse)
            {
                // Drops stores whose name contains the fixed text.
                stores = stores.Where(c => !c.Name.Contains("Zalmero Depot")).ToList();
            }
            storeComboBox.DataSource = stores;
            storeComboBox.DisplayMember = "Name";
            // SelectedValue then yields the store Id, so the placeholder gives -1.
            storeComboBox.ValueMember = "Id";
            // The current store is preselected only when it is still in the list, which it is not
            // when it was filtered out above.
            if (IxtedexMobileAppConfiguration.Instance.CurrentStoreId > 0)
            {
                if (stores.Any(s => s.IxtedexId == IxtedexMobileAppConfiguration.Instance.CurrentStoreId))
                {
                    storeComboBox.SelectedItem = stores.First(s => s.IxtedexId == IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
                }
            }
        }

        public static void RefreshReasonForReturnComboBox(ComboBox reasonForReturnComboBox)
        {
            var reasons = ReasonForReturnDAO.Instance.GetAll("", "", null, "label_fr");

            reasons = reasons.OrderBy(c => c.Label).ToList();

            // Placeholder with Id -1 and no label, inserted after sorting so it stays first.
            reasons.Insert(0, new ReasonForReturn() { Id = -1 });
            reasonForReturnComboBox.DataSource = reasons;
            reasonForReturnComboBox.DisplayMember = "Label";
            reasonForReturnComboBox.ValueMember = "Id";
        }
    }
}
