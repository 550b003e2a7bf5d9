/*
 * Prepares one delivery voucher: it fetches the voucher's lines from the server, lists them, walks
 * the user through a scan dialog per line, and sends the validated quantities and batches back.
 * The list view items and VoucherLines share the same VoucherLineAPI objects, so validated values
 * written through an item's Tag are what validateBtn_Click later submits. ScanDetailForm holds the
 * open dialog, and SetScan forwards scanner input to it. Picking is started before this code
 * enables the edit, new, validate and delete buttons, and a successful submission deletes the
 * local voucher and returns to UCVoucherChoice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    public partial class UCVoucherPrepare : UserControl
    {
        #region Constructor

        public UCVoucherPrepare()
        {
            InitializeComponent();

            //Set back color
            this.BackColor = Color.FromArgb(247, 250, 251);
        }

        /// <summary>
        /// Loads the voucher's lines from the server for the current store while a loading form is
        /// shown. With no lines, the start button is disabled and VoucherLines stays null.
        /// </summary>
        public UCVoucherPrepare(VoucherAPI voucher)
        {
            InitializeComponent();

            //Set back color
            this.BackColor = Color.FromArgb(247, 250, 251);

            this.Voucher = voucher;
            this.voucherContactLabel.Text = this.Voucher.TargetLabel;
            this.voucherNumberLabel.Text = this.Voucher.FollowUpNumber + " - " + this.Voucher.DeliveryDate.ToDateFriendlyString();

            IxtedexUITools.ShowLoadingForm();
            List<VoucherLineAPI> details = APIVoucherAPIDAO.Instance.GetVoucherDetails(this.Voucher.IxtedexId, IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
            IxtedexUITools.HideLoadingForm();
            if (details.Any())
            {
                this.VoucherLines = details;     //VoucherLine updated by each validated line of listview. Send this var to server at validation
                // ToList makes a separate list but keeps the same line objects, so later edits to
                // a line are also seen through OriginalLines.
                this.OriginalLines = details.ToList();
                // Lines are ordered by location label, falling back to the product name when a
                // line has no location; picking uses the same order.
                foreach (VoucherLineAPI line in details.OrderBy(c => c.Location != null ? c.Location.Label : c.Product))
                {
                    ListViewItem item = this.CreateListViewItem(line);
                    this.itemsInVoucherListView.Items.Add(item);
                }
            }
            else    //Nothing to read, disable find button
            {
                this.startPickingBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a row whose sub-items follow the designer's column order: 0 quantity, 1 scanned
        /// quantity, 2 location, 3 product, 4 batch, 5 scanned batch. HandleAPILine and
        /// deleteBtn_Click write to indexes 1 and 5 by position, so this order must not change. The
        /// Tag keeps the line object itself.
        /// </summary>
        private ListViewItem CreateListViewItem(VoucherLineAPI line)
        {
            ListViewItem item = new ListViewItem();
            item.Text = line.Quantity.Display(3, false);
            item.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = "" });           //Scanned column which will have COPE quantity
            if (line.Location != null)
                item.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = line.Location.Label });
            else
                item.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = "" });
            item.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = line.Product });
            item.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = line.BatchNumber });
            item.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = "" });
            item.Tag = line;
            return item;
        }

        public List<VoucherLineAPI> OriginalLines { get; set; }
        public List<VoucherLineAPI> VoucherLines { get; set; }
        public VoucherAPI Voucher { get; set; }
        public VoucherLineScanDetail ScanDetailForm { get; set; }
        #endregion

        #region Evenements
        private void startPickingBtn_Click(object sender, EventArgs e)
        {
            // OrderBy buffers VoucherLines before the first dialog opens, so lines added by
            // HandleAPILine during this loop are not visited.
            foreach (VoucherLineAPI line in VoucherLines.OrderBy(c => c.Location != null ? c.Location.Label : c.Product))
            {
                HandleAPILine(line, false);
            }

            this.startPickingBtn.Enabled = false;
            this.editLineBtn.Enabled = true;
            this.newLineBtn.Enabled = true;
            this.validateBtn.Enabled = true;
            this.deleteBtn.Enabled = true;

            // Cleared so that SetScan stops forwarding scans once every line has been walked
            // through.
            ScanDetailForm = null;
        }

        /// <summary>
        /// Shows the scan dialog modally, then updates the list view row whose Tag has the same
        /// VoucherLineId as the line. When no row matches and the user answered OK or Yes, the
        /// dialog's line is added as a new row and to VoucherLines.
        /// </summary>
        private void HandleAPILine(VoucherLineAPI apiLine, bool editMode)
        {
            ScanDetailForm = new VoucherLineScanDetail(apiLine, editMode);
            DialogResult dlgResult = ScanDetailForm.ShowDialog();

			bool isAlreadyInListView = false;
			foreach (ListViewItem item in this.itemsInVoucherListView.Items)
			{
				VoucherLineAPI tagLine = item.Tag as VoucherLineAPI;
				if (tagLine != null && tagLine.VoucherLineId == apiLine.VoucherLineId)
				{
					isAlreadyInListView = true;

					// For an existing row the dialog result is not checked: whatever
					// GetVoucherLine returns is copied onto the row, even when the dialog was
					// closed some other way.
					VoucherLineAPI formValidatedLine = this.ScanDetailForm.GetVoucherLine();
					// A validated quantity of zero is shown in red. A line with a non-positive id
					// (one added on the device) is light blue. A quantity that differs from the
					// expected line, or a differing batch when batches are mandatory, is orange,
					// and an exact match is green.
					if (formValidatedLine.ValidatedQuantity == 0)
					{
						item.BackColor = Color.Red;
						item.ForeColor = Color.White;
					}
					else if (formValidatedLine.VoucherLineId <= 0)
					{
						item.BackColor = Color.LightBlue;
						item.ForeColor = Color.Black;
					}
					else
					{
						if ((IxtedexMobileAppConfiguration.Instance.BatchAreMandatory && apiLine.BatchNumber != formValidatedLine.ValidatedBatchNumber)
							|| apiLine.Quantity != formValidatedLine.ValidatedQuantity)
						{
							item.BackColor = Color.Orange;
							item.ForeColor = Color.White;
						}
						else
						{
							item.BackColor = Color.Green;
							item.ForeColor = Color.White;
						}
					}

					// Writing to tagLine changes the shared object that also sits in VoucherLines,
					// which is how the validated values reach the submitted list.
					tagLine.ValidatedBatchNumber = formValidatedLine.ValidatedBatchNumber;
					tagLine.ValidatedQuantity = formValidatedLine.ValidatedQuantity;
					item.SubItems[1].Text = formValidatedLine.ValidatedQuantity.Display(3, false);
					item.SubItems[5].Text = formValidatedLine.ValidatedBatchNumber;
				}
			}

			if (!isAlreadyInListView)
			{
				// If user validated line
				if (dlgResult == DialogResult.OK || dlgResult == DialogResult.Yes)
				{
					VoucherLineAPI formValidatedLine = this.ScanDetailForm.GetVoucherLine();
					ListViewItem item = this.CreateListViewItem(formValidatedLine);
					item.BackColor = Color.LightBlue;
					item.SubItems[1].Text = formValidatedLine.ValidatedQuantity.Display(3, false);
					item.SubItems[5].Text = formValidatedLine.ValidatedBatchNumber;
					this.VoucherLines.Add(formValidatedLine);
					this.itemsInVoucherListView.Items.Add(item);

				}
			}
			this.ScanDetailForm.Dispose();
        }

        /// <summary>
        /// Scanner input reaches a dialog only while ScanDetailForm is set; otherwise the scan is
        /// dropped.
        /// </summary>
        internal void SetScan(string lecodescane)
        {
            if (ScanDetailForm != null)
            {
                ScanDetailForm.SetScan(lecodescane);
            }
        }
        
        private void editLineBtn_Click(object sender, EventArgs e)
        {
            if (this.itemsInVoucherListView.SelectedIndices.Count > 0)
            {
                ListViewItem item = this.itemsInVoucherListView.Items[this.itemsInVoucherListView.SelectedIndices[0]];
                if (item != null)
                {
                    VoucherLineAPI line = item.Tag as VoucherLineAPI;
                    if (line != null)
                    {
                        this.HandleAPILine(line, true);
                    }
                }
            }
        }

        private void newLineBtn_Click(object sender, EventArgs e)
        {
            // Temporary ids for lines added on the device are negative and decreasing. With ids 12
            // and 15, the minimum minus one is 11, which is lowered to -1, and the next new line
            // then gets -2. A negative id is what marks a line as locally added elsewhere in this
            // class.
            int tmpLineId = this.VoucherLines.Select(c => c.VoucherLineId).Min() - 1;
            if (tmpLineId > -1)
            {
                tmpLineId = -1;
            }
            VoucherLineAPI line = new VoucherLineAPI
            {
                BatchNumber = "",
                ProductId = -1,
                Product = "",
                Quantity = 1,
                VoucherLineId = tmpLineId
            };

            this.HandleAPILine(line, false);
        }

        private void validateBtn_Click(object sender, EventArgs e)
        {
            //Add all line from listview to sent lines to GUN
            List<VoucherLineAPI> lines = new List<VoucherLineAPI>();
            bool containsMissingLine = false;
            foreach (ListViewItem item in itemsInVoucherListView.Items)
            {
                VoucherLineAPI line = item.Tag as VoucherLineAPI;
                if (line != null)
                {
                    // A line counts as a difference if it was added locally or if its validated
                    // batch or quantity differs from what was expected. Unlike the row colours,
                    // the batch is compared whatever the BatchAreMandatory setting.
                    containsMissingLine = containsMissingLine || line.VoucherLineId < 0 || line.ValidatedBatchNumber != line.BatchNumber || line.ValidatedQuantity != line.Quantity;
                }

				lines.Add(line);
               
            }

            if (containsMissingLine)
            {
                DialogResult result = MessageBox.Show(IxtedexResources.AreYouSureSubmitVoucherDifference, IxtedexResources.Warning, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.No)
                    return;
            }

            IxtedexUITools.ShowLoadingForm();
            // The lines sent are built from the list view rows, so rows removed by deleteBtn_Click
            // are left out.
            IxtedexAPIResponse resp = APIRequestHandler.DoRequest<IxtedexAPIResponse>(new GUNVoucherAPIRequest() { Cmd = "prepare_voucher", StoreId = IxtedexMobileAppConfiguration.Instance.CurrentStoreId,
                    VoucherId = this.Voucher.IxtedexId, VoucherLines = lines, UserId = IxtedexMobileAppConfiguration.Instance.CurrentUserId});
            IxtedexUITools.HideLoadingForm();

            // A WARNING keeps the user on this screen, while OK or SUCCESS removes the stored
            // voucher by follow-up number and returns to the voucher choice. Any other status
            // shows nothing.
            if (resp.Status == "WARNING")
            {
                MessageBox.Show(resp.Message, IxtedexResources.Warning, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else if (resp.Status == "OK" || resp.Status == "SUCCESS")
            {
                MessageBox.Show(resp.Message, IxtedexResources.OperationSuccessfullySentToServer, MessageBoxButtons.OK,
                    MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                VoucherAPIDAO.Instance.DeleteByFollowUpNumber(this.Voucher.FollowUpNumber);

                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new UCVoucherChoice());
            }
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            if (this.itemsInVoucherListView.SelectedIndices.Count > 0)
            {
                ListViewItem item = this.itemsInVoucherListView.Items[this.itemsInVoucherListView.SelectedIndices[0]];
                if (item != null)
                {
                    VoucherLineAPI line = item.Tag as VoucherLineAPI;
                    // A line with a positive id stays in the list and is later sent with a
                    // validated quantity of zero; a locally added line is removed from the view
                    // instead.
                    if (line != null && line.VoucherLineId > 0)   //We delete line only if it has been submitted already, (else it is a line created empty by user)
                    {
                        item.SubItems[1].Text = "0";
                        line.ValidatedQuantity = 0;
                    }
                    else
                    {
                        this.itemsInVoucherListView.Items.Remove(item);
                    }

                    item.BackColor = Color.Red;
                    item.ForeColor = Color.White;
                }
            }
        }


        #endregion

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new UCVoucherChoice());
        }
    }

    /// <summary>
    /// Model class binded to ListView in UCVoucherPrepare
    /// </summary>
    public class ListItemVoucherStore
    {
        #region Public properties
        /// <summary>
        /// VoucherLines starts as an empty list so callers can add lines without a null check.
        /// </summary>
        public ListItemVoucherStore()
        {
            this.VoucherLines = new List<VoucherLineAPI>();
        }

        /// <summary>
        /// This voucher has been validated
        /// </summary>
        public decimal ValidatedQuantity { get; set; }

        /// <summary>
        /// This voucher has been validated
        /// </summary>
        public Location ValidatedLocation { get; set; }

        /// <summary>
        /// All the volume lines GUN sends
        /// </summary>
        public List<VoucherLineAPI> VoucherLines { get; set; }

        /// <summary>
        /// The location where everything is picked. We don't take location from api: since all the volumes have the same prepared location, we take from store location on client side.
        /// </summary>
        public Location Location { get; set; }

        /// <summary>
        /// The total quantity of all lines
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// A volume can only have one batch. If more than one batch in a location, then we have to create more than one model instance
        /// </summary>
        public string BatchNumber { get; set; }

        /// <summary>
        /// All the lines have the same Product.
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// All the volume lines have the same Product Label.
        /// </summary>
        public string ProductLabel { get; set; }
        #endregion
    }

    
}
