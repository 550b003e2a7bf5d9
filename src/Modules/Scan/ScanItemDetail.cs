/*
 * Full-screen dialog for checking and editing one ItemScan: its quantity, batch number and
 * best-before date. The caller passes the item to the second constructor, subscribes to
 * CustomFormClosed, and reads ValidatedBtn to tell a validation from a cancel. After a validation,
 * GetItemScanInfo writes the edited values back into the same Item and returns it.
 * validateBtn_Click and IsValidScan apply the same checks: the quantity must be a positive
 * decimal, and a batch is required for batch-stocked products when the configuration makes batches
 * mandatory. The step buttons and AddQuantity parse the quantity text and rewrite it with
 * Display(3, false).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Resources;
using Microsoft.WindowsCE.Forms;

namespace Ixtedex.Mobile.App.Modules.Scan
{
    public partial class ScanItemDetail : Form
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public ScanItemDetail()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            // With DialogResult set on the button, a form shown through ShowDialog closes with
            // Cancel when this button is clicked.
            cancelBtn.DialogResult = DialogResult.Cancel;
            ValidatedBtn = false;

        }

        /// <summary>
        /// This is set only by the constructor, for a batch-stocked item that already has a
        /// best-before date. It makes GetItemScanInfo keep the date shown in the picker.
        /// </summary>
        public bool DateIsFromBatch { get; set; }
        public bool EditMode { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="item"></param>
        /// <param name="editMode"></param>
        public ScanItemDetail(ItemScan item, bool editMode)
        {
            InitializeComponent();
            ValidatedBtn = false;
            EditMode = editMode;
            this.BackColor = Color.FromArgb(247, 250, 251);
            cancelBtn.DialogResult = DialogResult.Cancel;

            // The same instance is kept and later changed by GetItemScanInfo, so the caller's
            // reference sees the edits.
            this.Item = item;

            productLabel.Text = item.Product.Reference + " - " + item.Product.Label;
            batchNumberTextBox.Text = item.BatchNumber;
            barcodeTextbox.Text = item.BarcodeScanned;
            quantityTextBox.Text = item.Quantity.Display(3, false);

            // A batch number can be typed only for a batch-stocked product that has no batch yet.
            // Non-batch products get all three inputs disabled.
            if (item.Product.StockByBatch)
            {
                if (string.IsNullOrEmpty(item.BatchNumber))
                {
                    batchNumberTextBox.Enabled = true;
                }
                else
                {
                    batchNumberTextBox.Enabled = false;
                }

                // An existing date is shown and locked. With no date, the checkbox stays usable
                // and toggles the picker.
                if (item.BestBeforeDate != null)
                {
                    DateIsFromBatch = true;
                    bestBeforeDateDatePicker.Value = item.BestBeforeDate.Value;
                    dateCheckBox.Enabled = false;
                    bestBeforeDateDatePicker.Enabled = false;
                }
            }
            else
            {
                dateCheckBox.Enabled = false;
                bestBeforeDateDatePicker.Enabled = false;
                batchNumberTextBox.Enabled = false;
            }

            // The quantity is selected so that a typed number replaces it rather than being
            // appended to it.
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        public ItemScan Item { get; set; }
        public event EventHandler CustomFormClosed;
        /// <summary>
        /// This is false after construction and after a cancel, and true only once
        /// validateBtn_Click passes every check.
        /// </summary>
        public bool ValidatedBtn { get; set; }

        /// <summary>
        /// Cancel button clicked
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // cancel button clicked
            ValidatedBtn = false;
            // The form does not close itself; closing, and reading ValidatedBtn, is left to the
            // subscriber.
            if (CustomFormClosed != null) { CustomFormClosed(sender, new EventArgs()); }
        }

        /// <summary>
        /// validate button clicked
        /// </summary>
        private void validateBtn_Click(object sender, EventArgs e)
        {
            decimal quantity;
            try
            {
                // Empty, non-numeric or overflowing text makes Parse throw, which lands in the
                // catch. Zero and negative values are rejected next, so the 0 the minus buttons
                // can produce will not validate.
                quantity = decimal.Parse(quantityTextBox.Text);
                if (quantity <= 0)
                {
                    MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // The text box is checked, not Item.BatchNumber. An item that already has a batch
            // shows it in the disabled box, so it passes.
            if (Item.Product.StockByBatch && IxtedexMobileAppConfiguration.Instance.BatchAreMandatory && string.IsNullOrEmpty(batchNumberTextBox.Text))
            {
                MessageBox.Show(IxtedexResources.PleaseEncodeBatch, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // The event is raised only after every check passes, and an invalid value only shows a
            // warning.
            ValidatedBtn = true;
            if (CustomFormClosed != null) { CustomFormClosed(sender, new EventArgs()); }
        }

        /// <summary>
        /// Anything below 10 drops to 0 rather than subtracting, so the value never goes negative;
        /// for example 9.5 becomes 0, 10.5 becomes 0.5 and 25 becomes 15.
        /// </summary>
        private void lessTenBtn_Click(object sender, EventArgs e)
        {
            decimal quantity;
            try
            {
                quantity = decimal.Parse(quantityTextBox.Text);
                if (quantity < 10)
                {
                    quantityTextBox.Text = "0";
                }
                else
                {
                    quantityTextBox.Text = (quantity - 10).Display(3, false);
                }
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            // Focus returns to the quantity box after the button took it, and the text is
            // reselected for the next entry.
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        private void lessOneBtn_Click(object sender, EventArgs e)
        {
            decimal quantity;
            try
            {
                quantity = decimal.Parse(quantityTextBox.Text);
                // Values under 1 drop to 0 instead of going negative: 0.4 becomes 0, 3.5 becomes
                // 2.5.
                if (quantity < 1)
                {
                    quantityTextBox.Text = "0";
                }
                else
                {
                    quantityTextBox.Text = (quantity - 1).Display(3, false);
                }
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        private void plusOneBtn_Click(object sender, EventArgs e)
        {
            decimal quantity;
            try
            {
                quantity = decimal.Parse(quantityTextBox.Text);
                quantityTextBox.Text = (quantity + 1).Display(3, false);
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        

        private void plusTenBtn_Click(object sender, EventArgs e)
        {
            decimal quantity;
            try
            {
                quantity = decimal.Parse(quantityTextBox.Text);
                quantityTextBox.Text = (quantity + 10).Display(3, false);
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        internal ItemScan GetItemScanInfo()
        {
 	            // Nothing is caught here, so the quantity text must already have passed
 	            // validateBtn_Click or IsValidScan; unparsable text throws.
 	            Item.Quantity = decimal.Parse(quantityTextBox.Text);
                if (Item.Product.StockByBatch)
                {
                    // An existing batch number is never overwritten, and only an empty one takes
                    // the typed value.
                    if (string.IsNullOrEmpty(Item.BatchNumber))
                    {
                        Item.BatchNumber = batchNumberTextBox.Text;
                    }

                    // A date from the batch is rewritten with the picker value it was loaded from,
                    // so it is kept. A newly ticked date on an item without one takes the picker
                    // value. Any other case, such as an unticked box, clears the date to null.
                    if ((dateCheckBox.Checked && Item.BestBeforeDate == null) || DateIsFromBatch)
                    {
                        Item.BestBeforeDate = bestBeforeDateDatePicker.Value;
                    }
                    else
                    {
                        Item.BestBeforeDate = null;
                    }
                }

                return Item;
        }

        private void dateCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            // While the date came from the batch, the checkbox is disabled, so this handler cannot
            // unlock the picker.
            if (dateCheckBox.Checked)
            {
                bestBeforeDateDatePicker.Enabled = true;
            }
            else
            {
                bestBeforeDateDatePicker.Enabled = false;
            }
        }

        private void quantityTextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Adds 1 in the same way as plusOneBtn_Click, for use from outside the form.
        /// </summary>
        internal void AddQuantity()
        {
            decimal quantity;
            try
            {
                quantity = decimal.Parse(quantityTextBox.Text);
                quantityTextBox.Text = (quantity + 1).Display(3, false);
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        internal void HandleChangeProduct()
        {
            // Runs the full validation with this form as the sender. If a check fails, only the
            // warning appears and CustomFormClosed is not raised.
            validateBtn_Click(this, new EventArgs());
        }

        /// <summary>
        /// Same checks and messages as validateBtn_Click, but it leaves ValidatedBtn alone and
        /// raises no event.
        /// </summary>
        internal bool IsValidScan()
        {
            decimal quantity;
            try
            {
                quantity = decimal.Parse(quantityTextBox.Text);
                if (quantity <= 0)
                {
                    MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (Item.Product.StockByBatch && IxtedexMobileAppConfiguration.Instance.BatchAreMandatory && string.IsNullOrEmpty(batchNumberTextBox.Text))
            {
                MessageBox.Show(IxtedexResources.PleaseEncodeBatch, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        private void ScanItemDetail_Click(object sender, EventArgs e)
        {
            // A tap on the form background hides the on-screen keyboard.
            inputPanel1.Enabled = false;
        }
    }
}
