/*
 * Lets the user check and edit the quantity and batch number of one scanned item. The constructor
 * fills the fields from an ItemScan; the ±1 and ±10 buttons parse the quantity text, change it and
 * write it back, and the decrements stop at 0. Validate and cancel do not close the form: they set
 * ValidatedBtn and raise CustomFormClosed, and on validation the caller reads the result through
 * GetItemScanInfo. IsValidScan runs the same checks as validate without raising the event.
 */
using System;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Entity;
using System.Drawing;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Scan
{
    public class InventoryScanItemDetail : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private Button validateBtn;
        private Button cancelBtn;
        private Label titleLabel;
        private Label productLabel;
        private Label productTitleLabel;
        private Label batchNumberLabel;
        private TextBox batchNumberTextBox;
        private Label quantityLabel;
        private Button lessTenBtn;
        private Button lessOneBtn;
        private Button plusTenBtn;
        private Button plusOneBtn;
        private TextBox quantityTextBox;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The components container is created here and owns inputPanel1, so Dispose releases it
        /// with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryScanItemDetail));
            this.mainMenu1 = new MainMenu();
            this.validateBtn = new Button();
            this.cancelBtn = new Button();
            this.titleLabel = new Label();
            this.productLabel = new Label();
            this.productTitleLabel = new Label();
            this.batchNumberLabel = new Label();
            this.batchNumberTextBox = new TextBox();
            this.quantityLabel = new Label();
            this.lessTenBtn = new Button();
            this.lessOneBtn = new Button();
            this.plusTenBtn = new Button();
            this.plusOneBtn = new Button();
            this.quantityTextBox = new TextBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // validateBtn
            // 
            resources.ApplyResources(this.validateBtn, "validateBtn");
            this.validateBtn.Name = "validateBtn";
            this.validateBtn.Click += new EventHandler(this.validateBtn_Click);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // productLabel
            // 
            resources.ApplyResources(this.productLabel, "productLabel");
            this.productLabel.Name = "productLabel";
            // 
            // productTitleLabel
            // 
            resources.ApplyResources(this.productTitleLabel, "productTitleLabel");
            this.productTitleLabel.Name = "productTitleLabel";
            // 
            // batchNumberLabel
            // 
            resources.ApplyResources(this.batchNumberLabel, "batchNumberLabel");
            this.batchNumberLabel.Name = "batchNumberLabel";
            // 
            // batchNumberTextBox
            // 
            resources.ApplyResources(this.batchNumberTextBox, "batchNumberTextBox");
            this.batchNumberTextBox.Name = "batchNumberTextBox";
            // 
            // quantityLabel
            // 
            resources.ApplyResources(this.quantityLabel, "quantityLabel");
            this.quantityLabel.Name = "quantityLabel";
            // 
            // lessTenBtn
            // 
            resources.ApplyResources(this.lessTenBtn, "lessTenBtn");
            this.lessTenBtn.Name = "lessTenBtn";
            this.lessTenBtn.Click += new EventHandler(this.lessTenBtn_Click);
            // 
            // lessOneBtn
            // 
            resources.ApplyResources(this.lessOneBtn, "lessOneBtn");
            this.lessOneBtn.Name = "lessOneBtn";
            this.lessOneBtn.Click += new EventHandler(this.lessOneBtn_Click);
            // 
            // plusTenBtn
            // 
            resources.ApplyResources(this.plusTenBtn, "plusTenBtn");
            this.plusTenBtn.Name = "plusTenBtn";
            this.plusTenBtn.Click += new EventHandler(this.plusTenBtn_Click);
            // 
            // plusOneBtn
            // 
            resources.ApplyResources(this.plusOneBtn, "plusOneBtn");
            this.plusOneBtn.Name = "plusOneBtn";
            this.plusOneBtn.Click += new EventHandler(this.plusOneBtn_Click);
            // 
            // quantityTextBox
            // 
            resources.ApplyResources(this.quantityTextBox, "quantityTextBox");
            this.quantityTextBox.Name = "quantityTextBox";
            this.quantityTextBox.KeyUp += new KeyEventHandler(this.quantityTextBox_KeyUp);
            // 
            // InventoryScanItemDetail
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.quantityLabel);
            this.Controls.Add(this.quantityTextBox);
            this.Controls.Add(this.batchNumberTextBox);
            this.Controls.Add(this.batchNumberLabel);
            this.Controls.Add(this.productTitleLabel);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.plusOneBtn);
            this.Controls.Add(this.plusTenBtn);
            this.Controls.Add(this.lessOneBtn);
            this.Controls.Add(this.lessTenBtn);
            this.Controls.Add(this.validateBtn);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "InventoryScanItemDetail";
            this.WindowState = FormWindowState.Maximized;
            this.Click += new EventHandler(this.InventoryScanItemDetail_Click);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Raised by both cancel and validate; handlers read ValidatedBtn to tell which one
        /// happened.
        /// </summary>
        public event EventHandler CustomFormClosed;

        bool _validatedBtn = false;
        public bool ValidatedBtn { get => _validatedBtn; set => _validatedBtn = value; }
        bool _editMode=false;
        public bool EditMode { get => _editMode; set => _editMode = value; }
        /// <summary>
        /// Leaves Item null, so validation and GetItemScanInfo need Item to be set first, since
        /// they read Item.Product.
        /// </summary>
        public InventoryScanItemDetail()
        {
            InitializeComponent();
            BackColor = Color.FromArgb(247, 250, 251);
        }

        public InventoryScanItemDetail(ItemScan item, bool editMode)
        {
            InitializeComponent();

            EditMode = editMode;
            BackColor = Color.FromArgb(247, 250, 251);
            // When the form is shown as a dialog, cancel also ends it with Cancel, in addition to
            // raising CustomFormClosed.
            cancelBtn.DialogResult = DialogResult.Cancel;
            Item = item;
            productLabel.Text = item.Product.Reference + " - " + item.Product.Label;
            batchNumberTextBox.Text = item.BatchNumber;
            quantityTextBox.Text = item.Quantity.Display(3, false);
            // The batch box is editable only for a batch-tracked product that has no batch yet, so
            // an existing batch can't be overwritten.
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
            }
            else
            {
                batchNumberTextBox.Enabled = false;
            }

            // Focusing and selecting the quantity means a typed number replaces the old one.
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();

            // Edit mode locks the batch whatever the product settings.
            if (EditMode)
            {
                batchNumberTextBox.Enabled = false;
            }
        }
        public ItemScan Item { get; set; }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            ValidatedBtn = false;
            CustomFormClosed?.Invoke(sender, new EventArgs());
        }

        /// <summary>
        /// Checks run in order: a quantity that doesn't parse or is zero or less, then a missing
        /// mandatory batch; each shows a warning and leaves the form open with ValidatedBtn
        /// unchanged.
        /// </summary>
        private void validateBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Text that doesn't parse, such as empty or letters, is caught below and gets the
                // same message as a quantity of zero or less.
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                if (quantity <= 0)
                {
                    MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // A batch is required only when the product is batch-tracked and the configuration
            // makes batches mandatory; the text box is checked, not Item.BatchNumber.
            if (Item.Product.StockByBatch && IxtedexMobileAppConfiguration.Instance.BatchAreMandatory && String.IsNullOrEmpty(batchNumberTextBox.Text))
            {
                MessageBox.Show(IxtedexResources.PleaseEncodeBatch, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            ValidatedBtn = true;
            CustomFormClosed?.Invoke(sender, new EventArgs());
        }

        /// <summary>
        /// Values below 10 drop to 0 rather than going negative: 9.5 gives 0, 10.5 gives 0.5, 12
        /// gives 2.
        /// </summary>
        private void lessTenBtn_Click(object sender, EventArgs e)
        {
            // A quantity that doesn't parse leaves the text as it is and shows the
            // invalid-quantity warning.
            try
            {
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                if (quantity < 10)
                {
                    quantityTextBox.Text = "0";
                }
                else
                {
                    quantityTextBox.Text = (quantity - 10).Display(3, false);
                }
            }
            catch (Exception ex)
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
                // Clamps like the ten-step button: 0.5 gives 0, 3 gives 2.
                if (quantity < 1)
                {
                    quantityTextBox.Text = "0";
                }
                else
                {
                    quantityTextBox.Text = (--quantity).Display(3, false);
                }
            }
            catch (Exception ex)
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
                // There is no upper bound here; only a parse failure shows the warning.
                quantityTextBox.Text = (++quantity).Display(3, false);
            }
            catch (Exception ex)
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
            catch (Exception ex)
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            // Each button returns focus to the quantity box with its text selected, so the next
            // key typed replaces the value.
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        /// <summary>
        /// Parses without a try block, so call it only after validation has passed. It writes into
        /// the same Item instance and returns that instance, not a copy.
        /// </summary>
        internal ItemScan GetItemScanInfo()
        {
            Item.Quantity = decimal.Parse(quantityTextBox.Text);
            // The batch is copied only when Item had none; this matches when the box can be
            // edited, except in edit mode, where the box is locked and its text is still the
            // item's batch.
            if (Item.Product.StockByBatch && string.IsNullOrEmpty(Item.BatchNumber))
            {
                Item.BatchNumber = batchNumberTextBox.Text;
            }
            return Item;
        }

        private void quantityTextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Does the same as the plus-one button, for callers outside the form.
        /// </summary>
        internal void AddQuantity()
        {
            try
            {
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                quantityTextBox.Text = (++quantity).Display(3, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            quantityTextBox.Focus();
            quantityTextBox.SelectAll();
        }

        /// <summary>
        /// Goes through the validate path with this form as sender: on success CustomFormClosed is
        /// raised with ValidatedBtn true; on failure only a warning is shown.
        /// </summary>
        internal void HandleChangeProduct()
        {
            validateBtn_Click(this, new EventArgs());
        }

        /// <summary>
        /// Runs the same checks and warnings as validate but only returns the result; it neither
        /// sets ValidatedBtn nor raises CustomFormClosed.
        /// </summary>
        internal bool IsValidScan()
        {
            try
            {
                decimal quantity = decimal.Parse(quantityTextBox.Text);
                if (quantity <= 0)
                {
                    MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(IxtedexResources.InvalidQuantity, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false; 
            }
            if (Item.Product.StockByBatch && IxtedexMobileAppConfiguration.Instance.BatchAreMandatory && String.IsNullOrEmpty(batchNumberTextBox.Text))
            {
                MessageBox.Show(IxtedexResources.PleaseEncodeBatch, IxtedexResources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tapping the form background hides the soft input panel.
        /// </summary>
        private void InventoryScanItemDetail_Click(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
        }
    }
}
