namespace Ixtedex.Mobile.App.Modules.Delivery
{
    partial class VoucherLineScanDetail
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button validateBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Label pickUpTitleLabel;
        private System.Windows.Forms.Label batchNumberLabel;
        private System.Windows.Forms.TextBox batchNumberTextBox;
        private System.Windows.Forms.Label quantityLabel;
        private System.Windows.Forms.Button lessTenBtn;
        private System.Windows.Forms.Button lessOneBtn;
        private System.Windows.Forms.Button plusTenBtn;
        private System.Windows.Forms.Button plusOneBtn;
        private System.Windows.Forms.TextBox quantityTextBox;
        private System.Windows.Forms.Label barcodeLabel;
        private System.Windows.Forms.TextBox barcodeTextbox;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label locationLabel;
        private System.Windows.Forms.Label quantityAssumedLabel;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoucherLineScanDetail));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.validateBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.pickUpTitleLabel = new System.Windows.Forms.Label();
            this.batchNumberLabel = new System.Windows.Forms.Label();
            this.batchNumberTextBox = new System.Windows.Forms.TextBox();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.lessTenBtn = new System.Windows.Forms.Button();
            this.lessOneBtn = new System.Windows.Forms.Button();
            this.plusTenBtn = new System.Windows.Forms.Button();
            this.plusOneBtn = new System.Windows.Forms.Button();
            this.quantityTextBox = new System.Windows.Forms.TextBox();
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.barcodeTextbox = new System.Windows.Forms.TextBox();
            this.productLabel = new System.Windows.Forms.Label();
            this.locationLabel = new System.Windows.Forms.Label();
            this.quantityAssumedLabel = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // validateBtn
            // 
            resources.ApplyResources(this.validateBtn, "validateBtn");
            this.validateBtn.Name = "validateBtn";
            this.validateBtn.Click += new System.EventHandler(this.validateBtn_Click);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // pickUpTitleLabel
            // 
            resources.ApplyResources(this.pickUpTitleLabel, "pickUpTitleLabel");
            this.pickUpTitleLabel.Name = "pickUpTitleLabel";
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
            this.lessTenBtn.Click += new System.EventHandler(this.lessTenBtn_Click);
            // 
            // lessOneBtn
            // 
            resources.ApplyResources(this.lessOneBtn, "lessOneBtn");
            this.lessOneBtn.Name = "lessOneBtn";
            this.lessOneBtn.Click += new System.EventHandler(this.lessOneBtn_Click);
            // 
            // plusTenBtn
            // 
            resources.ApplyResources(this.plusTenBtn, "plusTenBtn");
            this.plusTenBtn.Name = "plusTenBtn";
            this.plusTenBtn.Click += new System.EventHandler(this.plusTenBtn_Click);
            // 
            // plusOneBtn
            // 
            resources.ApplyResources(this.plusOneBtn, "plusOneBtn");
            this.plusOneBtn.Name = "plusOneBtn";
            this.plusOneBtn.Click += new System.EventHandler(this.plusOneBtn_Click);
            // 
            // quantityTextBox
            // 
            resources.ApplyResources(this.quantityTextBox, "quantityTextBox");
            this.quantityTextBox.Name = "quantityTextBox";
            this.quantityTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.quantityTextBox_KeyUp);
            // 
            // barcodeLabel
            // 
            resources.ApplyResources(this.barcodeLabel, "barcodeLabel");
            this.barcodeLabel.Name = "barcodeLabel";
            // 
            // barcodeTextbox
            // 
            resources.ApplyResources(this.barcodeTextbox, "barcodeTextbox");
            this.barcodeTextbox.Name = "barcodeTextbox";
            // 
            // productLabel
            // 
            resources.ApplyResources(this.productLabel, "productLabel");
            this.productLabel.Name = "productLabel";
            // 
            // locationLabel
            // 
            resources.ApplyResources(this.locationLabel, "locationLabel");
            this.locationLabel.Name = "locationLabel";
            // 
            // quantityAssumedLabel
            // 
            resources.ApplyResources(this.quantityAssumedLabel, "quantityAssumedLabel");
            this.quantityAssumedLabel.Name = "quantityAssumedLabel";
            // 
            // VoucherLineScanDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.locationLabel);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.quantityAssumedLabel);
            this.Controls.Add(this.quantityLabel);
            this.Controls.Add(this.quantityTextBox);
            this.Controls.Add(this.barcodeTextbox);
            this.Controls.Add(this.barcodeLabel);
            this.Controls.Add(this.batchNumberTextBox);
            this.Controls.Add(this.batchNumberLabel);
            this.Controls.Add(this.pickUpTitleLabel);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.plusOneBtn);
            this.Controls.Add(this.plusTenBtn);
            this.Controls.Add(this.lessOneBtn);
            this.Controls.Add(this.lessTenBtn);
            this.Controls.Add(this.validateBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "VoucherLineScanDetail";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.VoucherLineScanDetail_Load);
            this.Click += new System.EventHandler(this.VoucherLineScanDetail_Click);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
