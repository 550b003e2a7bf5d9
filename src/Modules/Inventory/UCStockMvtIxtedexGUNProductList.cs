/*
 * User control for moving stock: it lists the product, batch and quantity at a source location and
 * waits for a target location to be scanned through SetScan. On submit it sends the location
 * change to the API for the current store. The submit button stays disabled until a scan resolves
 * to a location. Both navigation handlers reach the main form through Parent.Parent, so the
 * control must sit two levels below it.
 */
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.API;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils;
using System.Linq.Expressions;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Utils.UI;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    public partial class UCStockMvtIxtedexGUNProductList : UserControl
    {
        
        public Location FromLocation { get; set; }
        public Location ToLocation { get; set; }

        /// <summary>
        /// This constructor leaves FromLocation null and the list empty.
        /// </summary>
        public UCStockMvtIxtedexGUNProductList()
            :base()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            this.resetBtn.Enabled = true;
            this.submitChangeBtn.Enabled = false;
            this.scanLocationChangeLabelText.Text = IxtedexResources.MvtStockScanLocation;
        }

        /// <summary>
        /// Each item becomes one list row, with the product as text followed by batch and quantity
        /// as sub-items, in the column order set by the designer.
        /// </summary>
        public UCStockMvtIxtedexGUNProductList(Location location, List<LocationItem> items)
            :base()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            this.resetBtn.Enabled = true;
            this.submitChangeBtn.Enabled = false;
            this.scanLocationChangeLabelText.Text = IxtedexResources.MvtStockScanLocation;

            this.FromLocation = location;

            foreach(LocationItem item in items)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = item.Product;
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = item.Batch });
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = item.Quantity.Display(3, false) });
                this.itemsAtLocationListView.Items.Add(lvi);
            }
        }

        internal void SetScan(String lecodescane)
        {
            try
            {
                // ToLocation is cleared first, so a lookup that throws leaves it null and the
                // submit button disabled instead of keeping an earlier target.
                this.ToLocation = null;
                this.ToLocation = Model.Entity.Location.GetLocationFromBarCode(lecodescane);
            }
            catch (Exception ex)
            {
                this.submitChangeBtn.Enabled = false;
                MessageBox.Show(ex.Message, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            
            // Once a location resolves, the list is hidden and the label is reused to show the
            // target.
            if (this.ToLocation != null)
            {                                               
                this.submitChangeBtn.Enabled = true;
                this.scanLocationChangeLabelText.Text = this.ToLocation.ToString();
                this.scanLocationChangeLabelText.Visible = true;
                this.itemsAtLocationListView.Visible = false;
            }
        }

        /// <summary>
        /// Discards this screen by loading a fresh UCStockMvtIxtedexGUN into the main form.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            IxtedexMobileAppMainForm parent = (IxtedexMobileAppMainForm)this.Parent.Parent;
            parent.LoadUC(new UCStockMvtIxtedexGUN());
        }

        /// <summary>
        /// The checks run in order: a target must be scanned, and it must differ from the source by
        /// Equals. Only then is the API called.
        /// </summary>
        private void submitChangeBtn_Click(object sender, EventArgs e)
        {
            if (this.ToLocation == null)
            {
                //Source location and/or location to are not filled
                MessageBox.Show(IxtedexResources.PleaseScanLocation, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (this.ToLocation.Equals(this.FromLocation))
            {
                //Source location and/or location to are the same
                MessageBox.Show(IxtedexResources.LocationAreTheSame, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            IxtedexAPIResponse response = APILocationDAO.Instance.ChangeLocation(this.FromLocation, this.ToLocation, IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
            // WARNING keeps the user on this screen. OK or SUCCESS returns to the home control.
            // Any other status shows nothing and stays.
            if (response.Status == "WARNING")
            {
                MessageBox.Show(response.Message, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (response.Status == "OK" || response.Status == "SUCCESS")
            {
                MessageBox.Show(response.Message, IxtedexResources.OperationSuccessfullySentToServer, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                IxtedexMobileAppMainForm parent = (IxtedexMobileAppMainForm)this.Parent.Parent;
                parent.LoadUC(parent.ucHome);
            }
        }

    }
}
