using System;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Model.API;

namespace Ixtedex.Mobile.App.Modules.Scan
{
    /// <summary>
    /// This form asks for the reason of a scanned waste item
    /// </summary>
    public partial class WasteScanItemDetail : Form
    {
        /// <summary>
        /// Get or set the value of the Validated button
        /// </summary>
        public bool ValidatedBtn { get; set; }
        /// <summary>
        /// Stays 0 until a reason is validated; UCInventory treats 0 or less as no reason chosen.
        /// </summary>
        public int  ReturnReasonId { get; set; }

        /// <summary>
        /// The parameterless constructor
        /// </summary>
        public WasteScanItemDetail()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
        }

        /// <summary>
        /// Cancel returns DialogResult.Cancel from ShowDialog. The label shows the scanned barcode.
        /// </summary>
        public WasteScanItemDetail(ScanItemInProgress item)
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            
            this.cancelBtn.DialogResult = DialogResult.Cancel;

            this.Item = item;
            this.productLabel.Text = item.BarCode;

            // The reason list is filled once here; the refresh button reloads it.
            IxtedexUITools.RefreshReasonForReturnComboBox(this.reasonsComboBox);

        }


        /// <summary>
        /// Event handler of Cancel Button, close the window
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">Parameters of the event</param>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.ValidatedBtn = false;
            this.Close();
        }

        public ScanItemInProgress Item { get; set; }

        private void validateBtn_Click(object sender, EventArgs e)
        {
            if (IsValidScan())
            {
                this.ValidatedBtn = true;
                this.Close();
            }
        }

        internal ScanItemInProgress GetItemScanInfo()
        {
            return this.Item;
        }

        /// <summary>
        /// A reason passes only if its Id is above 0, but the value stored is IxtedexId. It is
        /// written into Item as well, so GetItemScanInfo returns the updated scan.
        /// </summary>
        internal bool IsValidScan()
        {
            if (this.reasonsComboBox.SelectedItem!=null)
            {
                ReasonForReturn reasonForReturn = (ReasonForReturn)this.reasonsComboBox.SelectedItem;
                if (reasonForReturn.Id > 0)
                {
                    this.ReturnReasonId = reasonForReturn.IxtedexId;
                    this.Item.ReasonForReturnId = reasonForReturn.IxtedexId;
                    return true;
                }
            }
            MessageBox.Show(IxtedexResources.PleaseChooseReason, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            return false;
        }

        /// <summary>
        /// Tapping the form background hides the soft input panel.
        /// </summary>
        private void WasteScanItemDetail_Click(object sender, EventArgs e)
        {
            this.inputPanel1.Enabled = false;
        }

        private void refreshReasonsList_Click(object sender, EventArgs e)
        {
            APIRequestHandler.RefreshReasonsForReturnList(this.reasonsComboBox);
        }
    }
}
