/*
 * A full-screen form that confirms one voucher line by barcode scanning. SetScan takes each
 * barcode. The first accepted scan checks the product against an existing line, or fills in the
 * product of a new line, and unlocks the inputs. Repeats of the same barcode only add one to the
 * quantity. The step buttons and typing adjust the quantity, and validate checks it and the batch
 * against the line and the configuration before closing with OK. PreviousScan and the two batch
 * flags carry state between scans and validation. GetVoucherLine builds the outcome from the line
 * and the current box values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Modules.Delivery;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.API;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    public partial class VoucherLineScanDetail : Form
    {
        /// <summary>
        /// Sets no VoucherLine. Load, SetScan and validate all read VoucherLine, so it must be
        /// assigned before the form is shown.
        /// </summary>
        public VoucherLineScanDetail()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            // The button's DialogResult closes the modal form with Cancel once clicked, in
            // addition to whatever cancelBtn_Click does.
            cancelBtn.DialogResult = DialogResult.Cancel;
            // Validate stays disabled until SetScan accepts a scan, which is the only place that
            // enables it.
            validateBtn.Enabled = false;
        }

        public VoucherLineScanDetail(VoucherLineAPI voucherLine, bool editMode)
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            cancelBtn.DialogResult = DialogResult.Cancel;
            VoucherLine = voucherLine;
            // Scans count up from 0. The expected quantity is shown separately, rounded to three
            // decimals.
            quantityTextBox.Text = "0";
            quantityAssumedLabel.Text = voucherLine.Quantity.Display(3, false);
            productLabel.Text = voucherLine.Product;
            batchNumberTextBox.Text = voucherLine.BatchNumber;

            if (voucherLine.Location != null)
            {
                this.locationLabel.Text = voucherLine.Location.ToString();
            }
            validateBtn.Enabled = false;
            // Outside edit mode the batch box starts locked. An accepted scan unlocks it again.
            if (!editMode)
                batchNumberTextBox.Enabled = false;
        }

        public VoucherLineAPI VoucherLine { get; set; }

        /// <summary>
        /// Writes the expected batch and quantity into the line's validated fields. The closing
        /// itself comes from the button's DialogResult.
        /// </summary>
        void cancelBtn_Click(object sender, EventArgs e)
        {
            quantityTextBox.Text = "0";
            VoucherLine.ValidatedBatchNumber = VoucherLine.BatchNumber;
            VoucherLine.ValidatedQuantity = VoucherLine.Quantity;
        }

        private void validateBtn_Click(object sender, EventArgs e)
        {
            decimal quantity;
            // Empty or non-numeric text is refused here. Parsing follows the current culture.
            if (!decimal.TryParse(quantityTextBox.Text, out quantity))
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // A line without a positive id is a new line and needs a scanned product. An existing
            // line instead asks for confirmation when the entered quantity differs, for example 12
            // entered against 10 expected.
            if (VoucherLine.VoucherLineId <= 0)
            {
                if (VoucherLine.ProductId <= 0)
                {
                    MessageBox.Show(IxtedexResources.PleaseScanProduct);
                    return;
                }
            }
            else
            {
                if (VoucherLine.Quantity != quantity)
                {
                    DialogResult boxResult = MessageBox.Show(IxtedexResources.QuantityIsNotWhatWasExpectedDoYouWantToContinue, IxtedexResources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (boxResult == DialogResult.No)
                        return;
                }
            }

            // These checks apply only when the line expects a batch and batches are mandatory. An
            // empty box is refused. A different batch on an existing line asks for confirmation
            // unless SetScan already confirmed a scanned batch.
            if (!string.IsNullOrEmpty(VoucherLine.BatchNumber) && IxtedexMobileAppConfiguration.Instance.BatchAreMandatory)
            {
                if (string.IsNullOrEmpty(batchNumberTextBox.Text))
                {
                    MessageBox.Show(IxtedexResources.PleaseEncodeBatch);
                    return;
                }

                if (VoucherLine.BatchNumber != batchNumberTextBox.Text)
                {
                    if (!BatchAlertAlreadyHandle && VoucherLine.VoucherLineId > 0) // handle new product /!\
                    {
                        DialogResult boxResult = MessageBox.Show(IxtedexResources.WrongBatchDoYouWantToChange, IxtedexResources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        if (boxResult == DialogResult.No)
                            return;
                    }
                }
            }

            // For a new line, SetScan sets this flag when the product is stocked by batch and
            // batches are mandatory. An empty batch box then blocks validation even though no
            // batch was expected.
            if (string.IsNullOrEmpty(batchNumberTextBox.Text) && BatchRequiredNewVoucher)
            {
                MessageBox.Show(IxtedexResources.PleaseEncodeBatch);
                return;
            }



            // DialogResult is set before Close so the form ends with OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Set once the user accepts a scanned batch that differs from the line's, so validate does
        /// not ask again. Nothing in this form clears it.
        /// </summary>
        private bool BatchAlertAlreadyHandle { get; set; }

        private bool BatchRequiredNewVoucher { get; set; }

        /// <summary>
        /// Each step button parses the box, adjusts the value and writes it back through Display
        /// with three decimals. A parse failure shows a warning and leaves the text unchanged.
        /// Focus then returns to the box with its text selected, so typing replaces it.
        /// </summary>
        private void lessTenBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Values below 10 clamp to zero, so the quantity never goes negative.
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                if (quantity < 10)
                    quantityTextBox.Text = "0";
                else
                    quantityTextBox.Text = (quantity - 10).Display(3, false);
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        private void lessOneBtn_Click(object sender, EventArgs e)
        {
            try
            {
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                // Values below 1 clamp to zero, so 0.5 becomes 0 rather than -0.5.
                if (quantity < 1)
                    quantityTextBox.Text = "0";
                else
                    quantityTextBox.Text = (quantity - 1).Display(3, false);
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
            try
            {
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                // Increments have no upper bound. Any exception while parsing or formatting ends
                // in the same invalid-quantity warning.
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
            try
            {
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                quantityTextBox.Text = (quantity + 10).Display(3, false);
            }
            catch
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        /// <summary>
        /// Barcode of the last accepted scan. It is null until the first scan is accepted.
        /// </summary>
        private string PreviousScan { get; set; }

        private void quantityTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Acts only on an empty box and leaves it empty. Validate then refuses the empty text,
            // and the step buttons warn until a number is typed.
            if (string.IsNullOrEmpty(quantityTextBox.Text))
            {
                quantityTextBox.Text = "";
                return;
            }
        }


        internal void SetScan(string lecodescane)
        {
            // After one accepted scan, any different barcode is refused, so a session takes a
            // single barcode.
            if (PreviousScan != null && PreviousScan != lecodescane)
            {
                MessageBox.Show(IxtedexResources.WrongProductScanned, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                if (PreviousScan == lecodescane)
                {
                    // The repeat-scan path skips product and batch checks, which already ran on
                    // the first scan. An emptied quantity box counts as zero.
                    decimal currentQuantity;
                    decimal.TryParse(quantityTextBox.Text, out currentQuantity);
                    quantityTextBox.Text = (currentQuantity + 1).Display(3, false);
                    validateBtn.Focus();
                    return;
                }
            }

            // A null result ends the scan with no message and leaves the form unchanged.
            ItemScan scanned = ItemScan.GetItemFromBarcode(lecodescane);
            if (scanned == null)
            {
                return;
            }

            if (VoucherLine.VoucherLineId > 0)
            {
                // est-ce la bonne commande
                if (scanned.ProductId != VoucherLine.ProductId)
                {
                    MessageBox.Show(IxtedexResources.WrongProductScanned, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                // si pas de numéro de batch on pourra le renseigner par la suite

                if (string.IsNullOrEmpty(scanned.BatchNumber) && !string.IsNullOrEmpty(VoucherLine.BatchNumber))
                {
                    batchNumberTextBox.Text = "";
                }
                else if (!string.IsNullOrEmpty(scanned.BatchNumber) && scanned.BatchNumber != VoucherLine.BatchNumber)
                {
                    // Answering No returns before PreviousScan and the quantity are updated, so
                    // the scan leaves no trace.
                    DialogResult boxResult = MessageBox.Show(IxtedexResources.WrongBatchDoYouWantToChange, IxtedexResources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (boxResult == DialogResult.Yes)
                    {
                        BatchAlertAlreadyHandle = true;
                        VoucherLine.ValidatedBatchNumber = scanned.BatchNumber;
                        batchNumberTextBox.Text = scanned.BatchNumber;
                    }
                    else
                        return;
                }
            }
            else
            {
                // A new line adopts the scanned product, its label and its batch. The batch
                // becomes both the expected and the validated value.
                VoucherLine.ProductId = scanned.ProductId;
                VoucherLine.Product = scanned.Product.Reference + " - " + scanned.Product.Label;
                VoucherLine.BatchNumber = scanned.BatchNumber;
                VoucherLine.ValidatedBatchNumber = scanned.BatchNumber;
                productLabel.Text = VoucherLine.Product;
                batchNumberTextBox.Text = scanned.BatchNumber;

                if (scanned.Product.StockByBatch && IxtedexMobileAppConfiguration.Instance.BatchAreMandatory)
                    BatchRequiredNewVoucher = true;
                else
                    BatchRequiredNewVoucher = false;
            }
            // An accepted first scan unlocks every input, including a batch box locked outside
            // edit mode.
            validateBtn.Enabled = true;
            plusOneBtn.Enabled = true;
            plusTenBtn.Enabled = true;
            lessOneBtn.Enabled = true;
            lessTenBtn.Enabled = true;
            quantityTextBox.Enabled = true;
            batchNumberTextBox.Enabled = true;


            // Recording the barcode sends later scans of it down the quick increment path. An
            // unparsable box counts as zero, so starting from 0 shows 1.
            PreviousScan = lecodescane;
            decimal quantity;
            decimal.TryParse(quantityTextBox.Text, out quantity);
            quantityTextBox.Text = (quantity + 1).Display(3, false);
            validateBtn.Focus();
        }

        internal VoucherLineAPI GetVoucherLine()
        {
            // Combines the line's original values with the current batch text and quantity.
            // decimal.Parse throws if the quantity box does not hold a number.
            return new VoucherLineAPI()
            {
                Quantity = VoucherLine.Quantity,
                ValidatedBatchNumber = batchNumberTextBox.Text,
                ValidatedQuantity = decimal.Parse(quantityTextBox.Text),
                BatchNumber = VoucherLine.BatchNumber,
                Location = VoucherLine.Location,
                ProductId = VoucherLine.ProductId,
                Product = VoucherLine.Product,
                VoucherLineId = VoucherLine.VoucherLineId
            };
        }

        private void VoucherLineScanDetail_Load(object sender, EventArgs e)
        {
            // Only existing lines are checked, since new lines take their product from the scan.
            // If the product is missing locally, RefreshProductList is called once and the lookup
            // is retried. If it is still missing, the form warns and closes with Cancel.
            if (VoucherLine.VoucherLineId > 0)
            {
                Product product = ProductDAO.Instance.GetByIxtedexId(VoucherLine.ProductId);
                if (product == null)
                {
                    APIRequestHandler.RefreshProductList(null);
                    product = ProductDAO.Instance.GetByIxtedexId(VoucherLine.ProductId);
                }
                if (product == null)
                {
                    MessageBox.Show(IxtedexResources.UnknownProduct, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                validateBtn.Focus();
            }
        }

        private void VoucherLineScanDetail_Click(object sender, EventArgs e)
        {
            // Tapping the form background turns off the on-screen input panel.
            inputPanel1.Enabled = false;
        }
    }
}
