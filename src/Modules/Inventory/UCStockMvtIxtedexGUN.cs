/*
 * Screen where the user scans a location barcode before moving stock. SetScan turns the barcode
 * into FromLocation and enables the submit button. Submit fetches the items at that location for
 * the current store and opens the product list screen with them, or warns if the location is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    public partial class UCStockMvtIxtedexGUN : UserControl
    {
        public Location FromLocation { get; set; }

        public UCStockMvtIxtedexGUN()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            submitChangeBtn.Enabled = false;
            scanLocationChangeLabelText.Text = IxtedexResources.MvtStockScanLocation;
        }

        /// <summary>
        /// FromLocation is cleared before parsing, so a barcode that throws leaves no location from
        /// an earlier scan. In that case the error message is shown and submit is disabled.
        /// </summary>
        internal void SetScan(string lecodescane)
        {
            try
            {
                FromLocation = null;
                FromLocation = Model.Entity.Location.GetLocationFromBarCode(lecodescane);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                submitChangeBtn.Enabled = false;
            }
            if (FromLocation != null)
            {
                submitChangeBtn.Enabled = true;
                scanLocationChangeLabelText.Text = FromLocation.ToString();
            }
        }

        private void submitChangeBtn_Click(object sender, EventArgs e)
        {
            if (FromLocation == null)
            {
                MessageBox.Show(IxtedexResources.PleaseScanLocation, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // Items are looked up for the configured current store, so the same location in
            // another store is not used.
            List<LocationItem> items = APILocationDAO.Instance.GetItemsAtLocation(FromLocation, IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
            if (items.Any())
            {
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCStockMvtIxtedexGUNProductList(FromLocation, items));
            } else
            {
                MessageBox.Show(IxtedexResources.NoItemsAtLocation, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
