namespace Ixtedex.Mobile.App.Modules.Scan
{
    partial class ScanItemDetail
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button validateBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label productTitleLabel;
        private System.Windows.Forms.Label batchNumberLabel;
        private System.Windows.Forms.TextBox batchNumberTextBox;
        private System.Windows.Forms.Label bbdLabel;
        private System.Windows.Forms.DateTimePicker bestBeforeDateDatePicker;
        private System.Windows.Forms.Label quantityLabel;
        private System.Windows.Forms.Button lessTenBtn;
        private System.Windows.Forms.Button lessOneBtn;
        private System.Windows.Forms.Button plusTenBtn;
        private System.Windows.Forms.Button plusOneBtn;
        private System.Windows.Forms.TextBox quantityTextBox;
        private System.Windows.Forms.Label barcodeLabel;
        private System.Windows.Forms.TextBox barcodeTextbox;
        private System.Windows.Forms.CheckBox dateCheckBox;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanItemDetail));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.validateBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.titleLabel = new System.Windows.Forms.Label();
            this.productLabel = new System.Windows.Forms.Label();
            this.productTitleLabel = new System.Windows.Forms.Label();
            this.batchNumberLabel = new System.Windows.Forms.Label();
            this.batchNumberTextBox = new System.Windows.Forms.TextBox();
            this.bbdLabel = new System.Windows.Forms.Label();
            this.bestBeforeDateDatePicker = new System.Windows.Forms.DateTimePicker();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.lessTenBtn = new System.Windows.Forms.Button();
            this.lessOneBtn = new System.Windows.Forms.Button();
            this.plusTenBtn = new System.Windows.Forms.Button();
            this.plusOneBtn = new System.Windows.Forms.Button();
            this.quantityTextBox = new System.Windows.Forms.TextBox();
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.barcodeTextbox = new System.Windows.Forms.TextBox();
            this.dateCheckBox = new System.Windows.Forms.CheckBox();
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
            // bbdLabel
            // 
            resources.ApplyResources(this.bbdLabel, "bbdLabel");
            this.bbdLabel.Name = "bbdLabel";
            // 
            // bestBeforeDateDatePicker
            // 
            resources.ApplyResources(this.bestBeforeDateDatePicker, "bestBeforeDateDatePicker");
            this.bestBeforeDateDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.bestBeforeDateDatePicker.Name = "bestBeforeDateDatePicker";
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
            // dateCheckBox
            // 
            resources.ApplyResources(this.dateCheckBox, "dateCheckBox");
            this.dateCheckBox.Name = "dateCheckBox";
            this.dateCheckBox.CheckStateChanged += new System.EventHandler(this.dateCheckBox_CheckStateChanged);
            // 
            // ScanItemDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dateCheckBox);
            this.Controls.Add(this.quantityLabel);
            this.Controls.Add(this.bestBeforeDateDatePicker);
            this.Controls.Add(this.bbdLabel);
            this.Controls.Add(this.quantityTextBox);
            this.Controls.Add(this.barcodeTextbox);
            this.Controls.Add(this.barcodeLabel);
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "ScanItemDetail";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Click += new System.EventHandler(this.ScanItemDetail_Click);
            this.ResumeLayout(false);

        }
    }
}
