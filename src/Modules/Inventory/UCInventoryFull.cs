/*
 * Screen for a full inventory count. Each scanned or typed barcode opens an
 * InventoryScanItemDetail form, and when that form raises CustomFormClosed the validated line is
 * added to, or updated in, both the static Items list and the list view. Items is static, so lines
 * survive when the control is recreated, and the constructor redraws them. Submitting sends every
 * line with the current store Id in one API request and clears them unless the server answers with
 * a warning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.Utils.Barcode;
using Ixtedex.Mobile.App.Modules.Scan;


namespace Ixtedex.Mobile.App.Modules.Inventory
{
    public partial class UCInventoryFull : UserControl
    {
        
        /// <summary>
        /// Shared by every instance; emptied only by removal or by a successful submission.
        /// </summary>
        static List<ItemScan> Items { get; set; }
        public UCInventoryFull()            
        {
            InitializeComponent();
            BackColor = Color.FromArgb(247, 250, 251);

            // The first instance creates the list; later ones rebuild the rows from the lines
            // already held.
            if (Items == null)
            {
                Items = new List<ItemScan>();
            }
            else
            {
                foreach (var itemScan in Items)
                {
                    var listViewItem = new ListViewItem();
                    // Tag links each row to its ItemScan so that removal and editing reach the
                    // same object.
                    listViewItem.Tag = itemScan;
                    listViewItem.Text = itemScan.Quantity.Display();
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = itemScan.Product != null ? itemScan.Product.Label : "" });
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = itemScan.BatchNumber });
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = itemScan.BarcodeScanned });                  
                    itemsInInventoryListView.Items.Add(listViewItem);
                }
            }
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            // Only the first selected row is removed, from both the view and the list.
            if (itemsInInventoryListView.SelectedIndices.Count > 0)
            {
                var item = itemsInInventoryListView.Items[itemsInInventoryListView.SelectedIndices[0]];
                if (item != null)
                {
                    var iteminventory = item.Tag as ItemScan;
                    itemsInInventoryListView.Items.Remove(item);
                    Items.Remove(iteminventory);
                }
            }
        }

        private ListViewItem EditListViewItem { get; set; }
        private void editBtn_Click(object sender, EventArgs e)
        {
            if (itemsInInventoryListView.SelectedIndices.Count > 0)
            {
                var item = itemsInInventoryListView.Items[itemsInInventoryListView.SelectedIndices[0]];
                if (item != null)
                {
                    // A detail form still open is handed off first, as a new scan does, so its
                    // line is not lost.
                    if (ScanItemDetail != null)
                    {
                        if (!ScanItemDetail.IsValidScan())
                            return;
                        ScanItemDetail.HandleChangeProduct();
                    }
                    // Remembered so HandleScanClose can update this row when the edit form is
                    // validated.
                    EditListViewItem = item;
                    var iteminventory = item.Tag as ItemScan;
                    // Scanning this same code again while the edit form is open adds quantity to
                    // it instead of opening another form.
                    PreviousScanCode = iteminventory.BarcodeScanned;
                    ScanItemDetail = new InventoryScanItemDetail(iteminventory, true);
                    ScanItemDetail.Show();
                    ScanItemDetail.CustomFormClosed += ScanItemDetail_CustomFormClosed;     
                }
            }
        }

        void inventorySubmitBtn_Click(object sender, EventArgs e)
        {
            // The confirmation shows how many lines will be sent.
            string msgDisplayed = String.Format(IxtedexResources.AreYouSureSubmit, Items.Count);
            var result = MessageBox.Show(msgDisplayed, IxtedexResources.AreYouSureTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                IxtedexUITools.ShowLoadingForm();

                var request = new GUNVoucherAPIRequest
                {
                    Cmd = "inventory_gun",
                    Items = Items,
                    StoreId = IxtedexMobileAppConfiguration.Instance.CurrentStoreId
                };

                var response = APIRequestHandler.DoRequest<IxtedexAPIResponse>(request);
                
                IxtedexUITools.HideLoadingForm();

                // On a warning the lines are kept; any other status is treated as success and
                // clears them.
                if (response.Status == "WARNING")
                {
                    MessageBox.Show(response.Message, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(response.Message, IxtedexResources.OperationSuccessfullySentToServer, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    itemsInInventoryListView.Items.Clear();
                    // Clearing the static list too means later instances start empty.
                    Items.RemoveAll(c => true);
                }
            }

        }

        string PreviousScanCode { get; set; }
        InventoryScanItemDetail ScanItemDetail { get; set; }

        public void SetScan(string lecodescane)
        {
            // A repeat of the last code adds quantity to the open form; if no form is open it
            // falls through and opens a new one.
            if (PreviousScanCode == lecodescane)
            {
                if (ScanItemDetail != null)
                {
                    ScanItemDetail.AddQuantity();
                    return;
                }   
            }

            if (ScanItemDetail != null)
            {
                var item = ItemScan.GetItemFromBarcode(lecodescane);
                // A barcode that yields no item is ignored and the open form stays.
                if (item == null) return;

                // If the open form's entry is not valid, the new scan is dropped and the user
                // stays on that form.
                if (ScanItemDetail.IsValidScan())
                {
                    // The outgoing form is handed off before the field is pointed at the new one.
                    ScanItemDetail.HandleChangeProduct();
                    PreviousScanCode = lecodescane;
                    ScanItemDetail = new InventoryScanItemDetail(item, false);                 
                    ScanItemDetail.Show();
                    ScanItemDetail.CustomFormClosed += ScanItemDetail_CustomFormClosed; 
                }
            }
            else
            {
                var item = ItemScan.GetItemFromBarcode(lecodescane);
                if (item == null) return;

                PreviousScanCode = lecodescane;
                ScanItemDetail = new InventoryScanItemDetail(item, false);
                ScanItemDetail.Show();
                ScanItemDetail.CustomFormClosed += ScanItemDetail_CustomFormClosed;
            }

           
        }

        void ScanItemDetail_CustomFormClosed(object sender, EventArgs e)
        {
            // HandleScanClose reads the form's state, so it must run before the field is cleared.
            this.HandleScanClose();
            ScanItemDetail.Close();
            // With the field null, the next scan opens a new form rather than adding to this one.
            ScanItemDetail = null;
        }

        private void HandleScanClose()
        {
            // Nothing is recorded unless the form was validated.
            if (ScanItemDetail.ValidatedBtn)
            {
                if (ScanItemDetail.EditMode)
                {
                    // In edit mode only the quantity is copied back; the product, batch and
                    // barcode columns are left as they were.
                    var item = ScanItemDetail.GetItemScanInfo();
                    EditListViewItem.Text = item.Quantity.Display();
                    var editedItem = EditListViewItem.Tag as ItemScan;
                    editedItem.Quantity = item.Quantity;
                }
                else
                {
                    var itemInventory = ScanItemDetail.GetItemScanInfo();
                    // A new line is appended to the shared list and given its own row.
                    Items.Add(itemInventory);

                    var listViewItem = new ListViewItem();
                    listViewItem.Tag = itemInventory;
                    listViewItem.Text = itemInventory.Quantity.Display();
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = itemInventory.Product != null ? itemInventory.Product.Label : "" });
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = itemInventory.BatchNumber });
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = itemInventory.BarcodeScanned });

                    itemsInInventoryListView.Items.Add(listViewItem);
                }
            }
        }

       
        private void addBtn_Click(object sender, EventArgs e)
        {
            // Manual entry: a barcode confirmed with Yes goes through the same SetScan path as a
            // scan.
            FormBarcode formBarcode = new FormBarcode();
            DialogResult result = formBarcode.ShowDialog();
            if (result == DialogResult.Yes && !string.IsNullOrEmpty(formBarcode.BarcodeEncoded))
            {
                SetScan(formBarcode.BarcodeEncoded);
            }
        }

    }
}
