/*
 * Shows the lines of one or more store vouchers as a picking list, lets the user check each
 * entry's location through a scan dialog, and sends the checked lines to the server. The list
 * constructor fetches the voucher lines from the API and merges lines with the same product, batch
 * and location into one entry that sums their quantities and keeps the source lines. Start picking
 * runs the check dialog on every entry in turn, and edit runs it again for the selected row. Scans
 * passed to SetScan reach whichever dialog is current. Validation copies each entry's checked
 * location onto its source lines, warns when any line lacks or differs from its expected location,
 * and posts them all.
 */
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.API.DAO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Modules.Scan;
using Ixtedex.Mobile.App.Model.Utils;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    public partial class UCVouchersStore : UserControl
    {
        /// <summary>
        /// One entry per product, batch and location, each holding the voucher lines merged into
        /// it; only the list constructor fills it.
        /// </summary>
        private List<ListItemVoucherStore> ListItems { get; set; }

        public UCVouchersStore()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            ListItems = new List<ListItemVoucherStore>();
        }

        /// <summary>
        /// Fetches the lines of all given vouchers for the current store in one request and builds
        /// the merged picking list from them.
        /// </summary>
        public UCVouchersStore(List<VoucherAPI> vouchers)
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);

            Vouchers = vouchers;
            ListItems = new List<ListItemVoucherStore>();

            IxtedexUITools.ShowLoadingForm();
            var lines = APIVoucherAPIDAO.Instance.GetVouchersDetails(vouchers.Select(c => c.IxtedexId).ToList(), IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
            IxtedexUITools.HideLoadingForm();

            if (lines.Any())
            {
                VoucherLines = lines;
                // Sorts by location label, or by product text for lines without a location, so
                // unlocated products fall among the locations by name.
                foreach (var line in lines.OrderBy(c => c.Location != null ? c.Location.Label : c.Product))
                {
                    if (!ListItems.Any(c => c.ProductId == line.ProductId && c.BatchNumber == line.BatchNumber))
                    {
                        ListItems.Add(new ListItemVoucherStore()
                        {
                            BatchNumber = line.BatchNumber,
                            ProductId = line.ProductId,
                            Quantity = line.Quantity,
                            Location = line.Location,
                            ProductLabel = line.Product,
                            VoucherLines = new List<VoucherLineAPI>() { line }
                        });
                    }
                    else
                    {
                        // Lines of the same product and batch at another location get their own
                        // entry. Example: product 7, batch L1, 2 at A-01 and 3 at A-01 become one
                        // entry of 5, and a further 4 at B-02 makes a second entry.
                        bool sameLocation = false;
                        foreach (var item in ListItems.Where(c => c.ProductId == line.ProductId && c.BatchNumber == line.BatchNumber))
                        {
                            // Two locations count as equal when both are absent or when their
                            // ToString texts match.
                            if ((item.Location == null && line.Location == null) ||
                                ((line.Location != null && item.Location != null && line.Location.ToString() == item.Location.ToString())))
                            {
                                sameLocation = true;
                                item.Quantity += line.Quantity;
                                item.VoucherLines.Add(line);
                                break;
                            }
                        }

                        if (!sameLocation)
                        {
                            ListItems.Add(new ListItemVoucherStore()
                            {
                                BatchNumber = line.BatchNumber,
                                ProductId = line.ProductId,
                                Quantity = line.Quantity,
                                Location = line.Location,
                                ProductLabel = line.Product,
                                VoucherLines = new List<VoucherLineAPI>() { line }
                            });
                        }
                    }
                }
            }

            foreach (var item in ListItems)
            {
                itemsInVoucherListView.Items.Add(CreateListViewItem(item));
            }
        }

        public List<VoucherAPI> Vouchers { get; set; }

        /// <summary>
        /// Columns follow the designer order: quantity, expected location, checked location,
        /// product, batch. The checked location starts blank and is filled after the check dialog.
        /// </summary>
        private System.Windows.Forms.ListViewItem CreateListViewItem(ListItemVoucherStore line)
        {
            System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem();
            listViewItem.Text = line.Quantity.Display(3, false);

            if (line.Location != null)
            {
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = line.Location.Label });
            }
            else
            {
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = "" });
            }

            listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = "" });
            listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = line.ProductLabel });
            listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = line.BatchNumber });

            // The Tag links the row back to its entry; HandleAPILine, edit and validation all find
            // entries through it.
            listViewItem.Tag = line;
            return listViewItem;
        }

        public List<VoucherLineAPI> VoucherLines { get; set; }

        /// <summary>
        /// Holds the dialog created by HandleAPILine so SetScan can forward scans to it;
        /// startPickingBtn_Click clears it after the last entry.
        /// </summary>
        public StoreScanItemDetail ScanDetailForm { get; set; }
        private void startPickingBtn_Click(object sender, EventArgs e)
        {
            foreach (var item in ListItems)
            {
                HandleAPILine(item);
            }

            // Picking runs once; after it only edit and validation are offered.
            startPickingBtn.Enabled = false;
            editBtn.Enabled = true;
            validateBtn.Enabled = true;
            ScanDetailForm = null;
        }

        /// <summary>
        /// Shows the check dialog modally, then colours the checked row. Red means no location was
        /// validated, orange means it differs from the expected one, and green means it matches or
        /// none was expected.
        /// </summary>
        private void HandleAPILine(ListItemVoucherStore apiItem)
        {
            ScanDetailForm = new StoreScanItemDetail(apiItem);
            // ShowDialog blocks until the dialog closes, so its result is read after the user has
            // finished and before the form is disposed.
            ScanDetailForm.ShowDialog();

            foreach (System.Windows.Forms.ListViewItem item in itemsInVoucherListView.Items)
            {
                var listItem = item.Tag as ListItemVoucherStore;
                if (listItem != null)
                {
                    // Reference comparison: only the row built from this very entry is updated.
                    if (listItem == apiItem)
                    {
                        var validatedLine = ScanDetailForm.GetVoucherLine();
                        if (validatedLine.ValidatedLocation == null)
                        {
                            item.BackColor = Color.Red;
                            item.ForeColor = Color.White;
                        }
                        else if (listItem.Location != null && validatedLine.ValidatedLocation.Label != listItem.Location.Label)
                        {
                            item.BackColor = Color.Orange;
                            item.ForeColor = Color.White;
                        }
                        else
                        {
                            item.BackColor = Color.Green;
                            item.ForeColor = Color.White;
                        }
                        // Kept on the entry because validation copies it onto every voucher line
                        // merged into it.
                        listItem.ValidatedLocation = validatedLine.ValidatedLocation;
                        if(listItem.ValidatedLocation!=null)
                        {
                            // Sub-item 2 is the checked-location column; it keeps its old text
                            // when nothing was validated.
                            item.SubItems[2].Text = validatedLine.ValidatedLocation.Label;
                        }
                    }
                }
            }
            ScanDetailForm.Dispose();
        }

        /// <summary>
        /// A scan that arrives while no dialog is set is dropped.
        /// </summary>
        internal void SetScan(string lecodescane)
        {
            if (ScanDetailForm != null)
            {
                ScanDetailForm.SetScan(lecodescane);
            }
        }
        private void validateBtn_Click(object sender, EventArgs e)
        {
            var linesToSend = new List<VoucherLineAPI>();
            var needAlert = false;

            foreach (ListViewItem item in itemsInVoucherListView.Items)
            {
                var listItem = item.Tag as ListItemVoucherStore;
                if (listItem != null)
                {
                    foreach (var line in listItem.VoucherLines)
                    {
                        line.ValidatedLocation = listItem.ValidatedLocation;
                        // Alerts when a line had an expected location and either none was checked
                        // or the checked label differs; lines with no expected location never
                        // trigger it. When nothing was checked, the first test is already true, so
                        // the label comparison is never reached.
                        needAlert = needAlert || (line.Location != null && line.ValidatedLocation == null) || (line.Location != null && line.Location.Label != line.ValidatedLocation.Label);
                       
                        linesToSend.Add(line);
                    }
                }
            }

            if (needAlert)
            {
                // Answering No cancels the send and leaves the screen as it is.
                DialogResult dialogResult = MessageBox.Show(Resources.IxtedexResources.AreYouSureSubmitVoucherDifference, Resources.IxtedexResources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }

            IxtedexUITools.ShowLoadingForm();
            // All merged lines go out in one store_vouchers request along with the current store
            // and user.
            var result = APIRequestHandler.DoRequest<IxtedexAPIResponse>(new GUNVoucherAPIRequest()
            {
                Cmd = "store_vouchers",
                StoreId = IxtedexMobileAppConfiguration.Instance.CurrentStoreId,
                VoucherLines = linesToSend,
                UserId = IxtedexMobileAppConfiguration.Instance.CurrentUserId
            });
            IxtedexUITools.HideLoadingForm();

            // On a warning the message is shown and the screen stays open, so the user can edit
            // and validate again.
            if (result.Status == "WARNING")
            {
                MessageBox.Show(result.Message, Resources.IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return;
            }

            // Only OK or SUCCESS returns to the home screen; any other status shows no message and
            // closes nothing.
            if (result.Status == "OK" || result.Status == "SUCCESS")
            {
                MessageBox.Show(result.Message, Resources.IxtedexResources.OperationSuccessfullySentToServer, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                var parent = (IxtedexMobileAppMainForm)Parent.Parent;
                parent.LoadUC(parent.ucHome);
            }
        }

        private void itemsInVoucherListView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            if (itemsInVoucherListView.SelectedIndices.Count > 0)
            {
                // Only the first selected row is checked again; its colour and checked location
                // are replaced by the new result.
                var item = itemsInVoucherListView.Items[itemsInVoucherListView.SelectedIndices[0]];
                if (item != null)
                {
                    var listItem = item.Tag as ListItemVoucherStore;
                    if (listItem != null)
                    {
                        HandleAPILine(listItem);
                    }
                }
            }
        }
    }
}
