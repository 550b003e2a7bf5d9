/*
 * Collects the goods received from one supplier as ItemScan lines and sends them in one request.
 * Each code goes through SetScan, which opens a non-modal ScanItemDetail. When that form raises
 * CustomFormClosed, the handler appends the item to Items and to the list view, or rewrites the
 * edited row. Each row's Tag holds the ItemScan it shows, and edit and remove act on the selected
 * row. Submit posts every item with the supplier, store and user, and returns to the home control
 * on success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Modules.Inventory;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Scan
{
    /// <summary>
    /// Goods received in one supplier delivery: each scanned or typed code is detailed (quantity,
    /// batch, best-before date) in ScanItemDetail, then the lines are sent to the back office.
    /// </summary>
    public class UCItemScan : UserControl
    {
        private Label titleLabel;
        private ListView itemsListView;
        private ColumnHeader columnHeaderQuantity;
        private ColumnHeader columnHeaderProduct;
        private ColumnHeader columnHeaderBatch;
        private ColumnHeader columnHeaderBestBeforeDate;
        private Button addBtn;
        private Button editBtn;
        private Button removeBtn;
        private Button submitBtn;

        public UCItemScan(Supplier supplier)
        {
            InitializeComponent();
            BackColor = Color.FromArgb(247, 250, 251);
            Supplier = supplier;
            Items = new List<ItemScan>();
            titleLabel.Text = supplier.Label;
        }

        private Supplier Supplier { get; set; }
        private List<ItemScan> Items { get; set; }
        /// <summary>
        /// The code that opened the current detail form; the same code scanned again counts toward
        /// that form instead of opening a new line.
        /// </summary>
        private string PreviousScanCode { get; set; }
        /// <summary>
        /// Set only while a detail form is open and cleared by its close handler; SetScan uses it
        /// to know whether a form is open.
        /// </summary>
        private ScanItemDetail ScanItemDetail { get; set; }
        /// <summary>
        /// The row being edited, read only when an edit-mode detail closes.
        /// </summary>
        private ListViewItem EditListViewItem { get; set; }

        /// <summary>
        /// The code of the open detail again adds one to it; another code opens its own detail
        /// once the open one is valid. Unknown codes are ignored.
        /// </summary>
        public void SetScan(string lecodescane)
        {
            // Checked before the barcode lookup. Example: scanning A, A, A opens A's detail once
            // and then calls AddQuantity on it twice.
            if (ScanItemDetail != null && PreviousScanCode == lecodescane)
            {
                ScanItemDetail.AddQuantity();
                return;
            }

            var item = ItemScan.GetItemFromBarcode(lecodescane);
            if (item == null) return;

            if (ScanItemDetail != null)
            {
                // While the open form is invalid, the new code is dropped, not queued, and
                // PreviousScanCode keeps the old code.
                if (!ScanItemDetail.IsValidScan()) return;
                // The open line is kept before its form is replaced.
                ScanItemDetail.HandleChangeProduct();
            }
            // Recorded only after every check has passed, right before the new detail opens.
            PreviousScanCode = lecodescane;
            ShowDetail(item, false);
        }

        private void ShowDetail(ItemScan item, bool editMode)
        {
            ScanItemDetail = new ScanItemDetail(item, editMode);
            // Each detail is a new object, so its handler is attached exactly once.
            ScanItemDetail.CustomFormClosed += ScanItemDetail_CustomFormClosed;
            ScanItemDetail.Show();
        }

        void ScanItemDetail_CustomFormClosed(object sender, EventArgs e)
        {
            // Cleared first so that SetScan no longer treats this closing form as open.
            ScanItemDetail detail = ScanItemDetail;
            ScanItemDetail = null;
            if (detail.ValidatedBtn)
            {
                ItemScan item = detail.GetItemScanInfo();
                if (detail.EditMode)
                {
                    // Edit mode rewrites the existing row from the returned item, and Items is not
                    // changed here.
                    FillListViewItem(EditListViewItem, item);
                }
                else
                {
                    Items.Add(item);
                    var listViewItem = new ListViewItem();
                    FillListViewItem(listViewItem, item);
                    itemsListView.Items.Add(listViewItem);
                }
            }
            // The form is closed whether or not it was validated.
            detail.Close();
        }

        private static void FillListViewItem(ListViewItem listViewItem, ItemScan item)
        {
            listViewItem.Tag = item;
            // Clearing removes every subitem, including the first one that holds Text, so Text is
            // set again afterwards. The added subitems must follow the column order: quantity,
            // product, batch, best-before date.
            listViewItem.SubItems.Clear();
            listViewItem.Text = item.Quantity.Display();
            listViewItem.SubItems.Add(item.Product.Label);
            listViewItem.SubItems.Add(item.BatchNumber);
            listViewItem.SubItems.Add(item.BestBeforeDate.ToDateFriendlyString());
        }

        private ListViewItem SelectedListViewItem
        {
            // First selected row, or null when nothing is selected.
            get { return itemsListView.SelectedIndices.Count > 0 ? itemsListView.Items[itemsListView.SelectedIndices[0]] : null; }
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            FormBarcode formBarcode = new FormBarcode();
            // A typed code goes through SetScan exactly like a scanned one, so the repeat rule and
            // the validity check apply to it too.
            if (formBarcode.ShowDialog() == DialogResult.Yes && !string.IsNullOrEmpty(formBarcode.BarcodeEncoded))
            {
                SetScan(formBarcode.BarcodeEncoded);
            }
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            EditListViewItem = SelectedListViewItem;
            if (EditListViewItem != null)
            {
                var item = (ItemScan)EditListViewItem.Tag;
                // With PreviousScanCode set, scanning the same code during an edit adds quantity
                // to the edit form.
                PreviousScanCode = item.BarcodeScanned;
                ShowDetail(item, true);
            }
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItem = SelectedListViewItem;
            if (listViewItem != null)
            {
                // The row's Tag is the item held in Items, so removing both keeps the list and the
                // rows matched.
                Items.Remove((ItemScan)listViewItem.Tag);
                itemsListView.Items.Remove(listViewItem);
            }
        }

        /// <summary>
        /// A warning keeps the lines for another try; a success goes back home.
        /// </summary>
        private void submitBtn_Click(object sender, EventArgs e)
        {
            // Items.Count fills the placeholder in the confirmation text.
            string message = String.Format(IxtedexResources.AreYouSureSubmit, Items.Count);
            if (MessageBox.Show(message, IxtedexResources.AreYouSureTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;

            IxtedexUITools.ShowLoadingForm();
            // This request carries no Cmd, only the full item list with the supplier's IxtedexId,
            // the current store and the current user.
            var response = APIRequestHandler.DoRequest<IxtedexAPIResponse>(new GUNVoucherAPIRequest()
            {
                Items = Items,
                SupplierId = Supplier.IxtedexId,
                StoreId = IxtedexMobileAppConfiguration.Instance.CurrentStoreId,
                UserId = IxtedexMobileAppConfiguration.Instance.CurrentUserId
            });
            IxtedexUITools.HideLoadingForm();

            // Any status other than WARNING, OK or SUCCESS shows nothing and leaves the lines in
            // place.
            if (response.Status == "WARNING")
            {
                MessageBox.Show(response.Message, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else if (response.Status == "OK" || response.Status == "SUCCESS")
            {
                MessageBox.Show(response.Message, IxtedexResources.OperationSuccessfullySentToServer, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                var mainForm = (IxtedexMobileAppMainForm)Parent.Parent;
                // The existing home control is loaded again rather than a new one being built.
                mainForm.LoadUC(mainForm.ucHome);
            }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCItemScan));
            this.titleLabel = new Label();
            this.itemsListView = new ListView();
            this.columnHeaderQuantity = new ColumnHeader();
            this.columnHeaderProduct = new ColumnHeader();
            this.columnHeaderBatch = new ColumnHeader();
            this.columnHeaderBestBeforeDate = new ColumnHeader();
            this.addBtn = new Button();
            this.editBtn = new Button();
            this.removeBtn = new Button();
            this.submitBtn = new Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // itemsListView
            // 
            resources.ApplyResources(this.itemsListView, "itemsListView");
            this.itemsListView.Columns.Add(this.columnHeaderQuantity);
            this.itemsListView.Columns.Add(this.columnHeaderProduct);
            this.itemsListView.Columns.Add(this.columnHeaderBatch);
            this.itemsListView.Columns.Add(this.columnHeaderBestBeforeDate);
            this.itemsListView.FullRowSelect = true;
            this.itemsListView.Name = "itemsListView";
            this.itemsListView.View = View.Details;
            // 
            // columnHeaderQuantity
            // 
            resources.ApplyResources(this.columnHeaderQuantity, "columnHeaderQuantity");
            // 
            // columnHeaderProduct
            // 
            resources.ApplyResources(this.columnHeaderProduct, "columnHeaderProduct");
            // 
            // columnHeaderBatch
            // 
            resources.ApplyResources(this.columnHeaderBatch, "columnHeaderBatch");
            // 
            // columnHeaderBestBeforeDate
            // 
            resources.ApplyResources(this.columnHeaderBestBeforeDate, "columnHeaderBestBeforeDate");
            // 
            // addBtn
            // 
            resources.ApplyResources(this.addBtn, "addBtn");
            this.addBtn.Name = "addBtn";
            this.addBtn.Click += new EventHandler(this.addBtn_Click);
            // 
            // editBtn
            // 
            resources.ApplyResources(this.editBtn, "editBtn");
            this.editBtn.Name = "editBtn";
            this.editBtn.Click += new EventHandler(this.editBtn_Click);
            // 
            // removeBtn
            // 
            resources.ApplyResources(this.removeBtn, "removeBtn");
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Click += new EventHandler(this.removeBtn_Click);
            // 
            // submitBtn
            // 
            resources.ApplyResources(this.submitBtn, "submitBtn");
            this.submitBtn.Name = "submitBtn";
            this.submitBtn.Click += new EventHandler(this.submitBtn_Click);
            // 
            // UCItemScan
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.submitBtn);
            this.Controls.Add(this.removeBtn);
            this.Controls.Add(this.editBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.itemsListView);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCItemScan";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
