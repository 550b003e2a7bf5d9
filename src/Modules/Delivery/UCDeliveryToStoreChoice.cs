/*
 * Lets the user pick one or more deliveries to the current store and open them together.
 * Deliveries come from APIVoucherAPIDAO, sorted by Label, and are shown as checkable rows, each
 * with its VoucherAPI in the row's Tag. The manage button is enabled only while at least one row
 * is checked; the ItemCheck and ItemActivate handlers both recompute this. Manage collects the
 * checked deliveries and asks the grandparent main form to load UCVouchersStore with them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Model.EntityDAO;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    public class UCDeliveryToStoreChoice : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label titleLabel;
        private Button refreshDeliveryListBtn;
        private Label deliveryLabel;
        private Button manageDeliveryBtn;
        private ListView deliveryListView;
        private ColumnHeader columnHeaderCheckbox;
        private ColumnHeader columnHeaderText;

        public UCDeliveryToStoreChoice()
        {
            InitializeComponent();
            BackColor = Color.FromArgb(247, 250, 251);

            // Starts disabled because no row is checked after loading.
            manageDeliveryBtn.Enabled = false;
            IxtedexUITools.ShowLoadingForm();
            // Runs in the constructor, so the list is fetched while the control is being created.
            List<VoucherAPI> deliveries = APIVoucherAPIDAO.Instance.GetDeliveriesToStore(IxtedexMobileAppConfiguration.Instance.CurrentStoreId).OrderBy(c => c.Label).ToList();
            IxtedexUITools.HideLoadingForm();
            RefreshInternalDeliveryListView(deliveries);
        }

        private void refreshDeliveryListBtn_Click(object sender, EventArgs e)
        {
            IxtedexUITools.ShowLoadingForm();


            // Vouchers held through VoucherAPIDAO are deleted before the list is fetched again.
            VoucherAPIDAO.Instance.DeleteAll("");
            List<VoucherAPI> deliveries = APIVoucherAPIDAO.Instance.GetDeliveriesToStore(IxtedexMobileAppConfiguration.Instance.CurrentStoreId).OrderBy(c => c.Label).ToList();
            RefreshInternalDeliveryListView(deliveries);
            IxtedexUITools.HideLoadingForm();
        }

        private void RefreshInternalDeliveryListView(List<VoucherAPI> internalDeliveries)
        {
            deliveryListView.Items.Clear();
            ListViewItem lvi;
            foreach (VoucherAPI delivery in internalDeliveries)
            {
                // The first column holds only the checkbox, so its text is empty and the label
                // goes in the second column.
                lvi = new ListViewItem(new string[] { "", delivery.Label });
                lvi.Tag = delivery;
                deliveryListView.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Takes the checked rows in list order, which is sorted by Label.
        /// </summary>
        private void manageDeliveryBtn_Click(object sender, EventArgs e)
        {
            List<VoucherAPI> deliveries = new List<VoucherAPI>();
            foreach (ListViewItem item in deliveryListView.Items)
            {
                if (item.Checked)
                {
                    deliveries.Add((VoucherAPI)item.Tag);
                }
            }
            // With nothing checked the click does nothing.
            if (deliveries.Count > 0)
            {
                ((IxtedexMobileAppMainForm)Parent.Parent).LoadUC(new UCVouchersStore(deliveries));
            }
        }

        /// <summary>
        /// With one-click activation, tapping anywhere on a row flips its checkbox, not only
        /// tapping the box itself.
        /// </summary>
        private void deliveryListView_ItemActivate(object sender, EventArgs e)
        {
            int index = deliveryListView.SelectedIndices[0];
            // Changing Checked here also raises ItemCheck; the loop below then recomputes the
            // button from the values after the change.
            deliveryListView.Items[index].Checked = !deliveryListView.Items[index].Checked;

            bool atLeastOne = false;
            foreach (ListViewItem item in deliveryListView.Items)
            {
                if (item.Checked)
                {
                    atLeastOne = true;
                    break;
                }
            }

            if (atLeastOne)
            {
                manageDeliveryBtn.Enabled = true;
            }
            else
            {
                manageDeliveryBtn.Enabled = false;
            }
        }

        /// <summary>
        /// ItemCheck fires before the item's Checked value changes, so the changing row is skipped
        /// in the loop and its NewValue is used instead. Example: the only checked row being
        /// unchecked finds no other checked row and NewValue is Unchecked, so the button is
        /// disabled.
        /// </summary>
        private void deliveryListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {

            bool atLeastOne = false;
            foreach (ListViewItem item in deliveryListView.Items)
            {
                if (item.Checked && item.Index != e.Index)
                {
                    atLeastOne = true;
                    break;
                }
            }

            if (atLeastOne || e.NewValue == CheckState.Checked)
            {
                manageDeliveryBtn.Enabled = true;
            }
            else
            {
                manageDeliveryBtn.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and positions come from the resource file; the list view shows checkboxes,
        /// full-row selection and no header.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDeliveryToStoreChoice));
            this.titleLabel = new Label();
            this.refreshDeliveryListBtn = new Button();
            this.deliveryLabel = new Label();
            this.manageDeliveryBtn = new Button();
            this.deliveryListView = new ListView();
            this.columnHeaderCheckbox = new ColumnHeader();
            this.columnHeaderText = new ColumnHeader();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // refreshDeliveryListBtn
            // 
            resources.ApplyResources(this.refreshDeliveryListBtn, "refreshDeliveryListBtn");
            this.refreshDeliveryListBtn.Name = "refreshDeliveryListBtn";
            this.refreshDeliveryListBtn.Click += new EventHandler(this.refreshDeliveryListBtn_Click);
            // 
            // deliveryLabel
            // 
            resources.ApplyResources(this.deliveryLabel, "deliveryLabel");
            this.deliveryLabel.Name = "deliveryLabel";
            // 
            // manageDeliveryBtn
            // 
            resources.ApplyResources(this.manageDeliveryBtn, "manageDeliveryBtn");
            this.manageDeliveryBtn.Name = "manageDeliveryBtn";
            this.manageDeliveryBtn.Click += new EventHandler(this.manageDeliveryBtn_Click);
            // 
            // deliveryListView
            // 
            this.deliveryListView.Activation = ItemActivation.OneClick;
            resources.ApplyResources(this.deliveryListView, "deliveryListView");
            this.deliveryListView.CheckBoxes = true;
            this.deliveryListView.Columns.Add(this.columnHeaderCheckbox);
            this.deliveryListView.Columns.Add(this.columnHeaderText);
            this.deliveryListView.FullRowSelect = true;
            this.deliveryListView.HeaderStyle = ColumnHeaderStyle.None;
            this.deliveryListView.Name = "deliveryListView";
            this.deliveryListView.View = View.Details;
            this.deliveryListView.ItemActivate += new EventHandler(this.deliveryListView_ItemActivate);
            this.deliveryListView.ItemCheck += new ItemCheckEventHandler(this.deliveryListView_ItemCheck);
            // 
            // columnHeaderCheckbox
            // 
            resources.ApplyResources(this.columnHeaderCheckbox, "columnHeaderCheckbox");
            // 
            // columnHeaderText
            // 
            resources.ApplyResources(this.columnHeaderText, "columnHeaderText");
            // 
            // UCDeliveryToStoreChoice
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.deliveryListView);
            this.Controls.Add(this.manageDeliveryBtn);
            this.Controls.Add(this.refreshDeliveryListBtn);
            this.Controls.Add(this.deliveryLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCDeliveryToStoreChoice";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
