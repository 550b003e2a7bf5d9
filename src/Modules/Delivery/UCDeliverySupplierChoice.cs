/*
 * Lets the user pick a supplier and start a goods-received scan for it. The combo box is filled
 * from the local supplier table. The refresh button replaces that table with the list the back
 * office returns for the current store, then refills the box. The scan button stays disabled until
 * a real supplier, not the placeholder, is selected, and it then loads a UCItemScan for that
 * supplier into the main form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Modules.Scan;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    /// <summary>
    /// Supplier delivery of the BELNENOR mode: the user picks the supplier, then scans the goods
    /// received.
    /// </summary>
    public class UCDeliverySupplierChoice : UserControl
    {
        private Label titleLabel;
        private ComboBox supplierComboBox;
        private Button refreshSupplierListBtn;
        private Button startScanBtn;

        public UCDeliverySupplierChoice()
        {
            InitializeComponent();
            BackColor = Color.FromArgb(247, 250, 251);
            RefreshSupplierComboBox();
        }

        /// <summary>
        /// Fills the list from the local suppliers, sorted by label, with a "---" placeholder first.
        /// </summary>
        private void RefreshSupplierComboBox()
        {
            List<Supplier> suppliers = SupplierDAO.Instance.GetAll("", "", null, "").OrderBy(c => c.Label).ToList();
            // The placeholder's IxtedexId is left unset, so the IxtedexId > 0 checks below treat
            // it as no supplier.
            suppliers.Insert(0, new Supplier() { Id = -1, Label = "---" });
            supplierComboBox.DataSource = suppliers;
            supplierComboBox.DisplayMember = "Label";
            supplierComboBox.ValueMember = "IxtedexId";
            // After every refill the scan button starts disabled and is enabled only through a
            // later selection change.
            startScanBtn.Enabled = false;
        }

        /// <summary>
        /// The suppliers of the current store are fetched from the back office and replace the
        /// local ones.
        /// </summary>
        private void refreshSupplierListBtn_Click(object sender, EventArgs e)
        {
            IxtedexUITools.ShowLoadingForm();
            IxtedexListResponse response = APIRequestHandler.DoRequest<IxtedexListResponse>(new IxtedexAPIRequest()
            {
                Cmd = "list_supplier",
                Info = IxtedexMobileAppConfiguration.Instance.CurrentStoreId.ToString()
            });
            if (response.Status == "OK")
            {
                // The local table is cleared only after an OK reply, so a failed request keeps the
                // old suppliers.
                SupplierDAO.Instance.DeleteAll("");
                // Each item's Value becomes the supplier's IxtedexId, which is the combo's
                // ValueMember and the key checked before a scan can start.
                SupplierDAO.Instance.BulkInsert(response.Items.Select(c => new Supplier() { IxtedexId = c.Value, Label = c.Label }).ToList());
            }
            RefreshSupplierComboBox();
            IxtedexUITools.HideLoadingForm();
        }

        private void supplierComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Supplier supplier = supplierComboBox.SelectedItem as Supplier;
            startScanBtn.Enabled = supplier != null && supplier.IxtedexId > 0;
        }

        private void startScanBtn_Click(object sender, EventArgs e)
        {
            Supplier supplier = supplierComboBox.SelectedItem as Supplier;
            // The cast below needs this control to sit in a container directly inside
            // IxtedexMobileAppMainForm; anywhere else it throws.
            if (supplier != null && supplier.IxtedexId > 0)
            {
                ((IxtedexMobileAppMainForm)Parent.Parent).LoadUC(new UCItemScan(supplier));
            }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDeliverySupplierChoice));
            this.titleLabel = new Label();
            this.supplierComboBox = new ComboBox();
            this.refreshSupplierListBtn = new Button();
            this.startScanBtn = new Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // supplierComboBox
            // 
            resources.ApplyResources(this.supplierComboBox, "supplierComboBox");
            this.supplierComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.supplierComboBox.Name = "supplierComboBox";
            this.supplierComboBox.SelectedIndexChanged += new EventHandler(this.supplierComboBox_SelectedIndexChanged);
            // 
            // refreshSupplierListBtn
            // 
            resources.ApplyResources(this.refreshSupplierListBtn, "refreshSupplierListBtn");
            this.refreshSupplierListBtn.Name = "refreshSupplierListBtn";
            this.refreshSupplierListBtn.Click += new EventHandler(this.refreshSupplierListBtn_Click);
            // 
            // startScanBtn
            // 
            resources.ApplyResources(this.startScanBtn, "startScanBtn");
            this.startScanBtn.Name = "startScanBtn";
            this.startScanBtn.Click += new EventHandler(this.startScanBtn_Click);
            // 
            // UCDeliverySupplierChoice
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.startScanBtn);
            this.Controls.Add(this.refreshSupplierListBtn);
            this.Controls.Add(this.supplierComboBox);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCDeliverySupplierChoice";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
