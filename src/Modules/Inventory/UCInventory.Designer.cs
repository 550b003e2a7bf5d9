namespace Ixtedex.Mobile.App.Modules.Inventory
{
    partial class UCInventory
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCInventory));
            this.submitScan = new System.Windows.Forms.Button();
            this.resetScanBtn = new System.Windows.Forms.Button();
            this.barCodeScanTextBox = new System.Windows.Forms.TextBox();
            this.resetBarCodeBtn = new System.Windows.Forms.Button();
            this.enterBarCodeBtn = new System.Windows.Forms.Button();
            this.scannedItemsGridView = new System.Windows.Forms.DataGrid();
            this.removeScanItemBtn = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.inventoryTitleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // submitScan
            // 
            resources.ApplyResources(this.submitScan, "submitScan");
            this.submitScan.Name = "submitScan";
            this.submitScan.Click += new System.EventHandler(this.submitScan_Click);
            // 
            // resetScanBtn
            // 
            resources.ApplyResources(this.resetScanBtn, "resetScanBtn");
            this.resetScanBtn.Name = "resetScanBtn";
            this.resetScanBtn.Click += new System.EventHandler(this.resetScanBtn_Click);
            // 
            // barCodeScanTextBox
            // 
            resources.ApplyResources(this.barCodeScanTextBox, "barCodeScanTextBox");
            this.barCodeScanTextBox.Name = "barCodeScanTextBox";
            this.barCodeScanTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.barCodeScanTextBox_KeyPress);
            // 
            // resetBarCodeBtn
            // 
            resources.ApplyResources(this.resetBarCodeBtn, "resetBarCodeBtn");
            this.resetBarCodeBtn.Name = "resetBarCodeBtn";
            this.resetBarCodeBtn.Click += new System.EventHandler(this.resetBarCodeBtn_Click);
            // 
            // enterBarCodeBtn
            // 
            resources.ApplyResources(this.enterBarCodeBtn, "enterBarCodeBtn");
            this.enterBarCodeBtn.Name = "enterBarCodeBtn";
            this.enterBarCodeBtn.Click += new System.EventHandler(this.enterBarCodeBtn_Click);
            // 
            // scannedItemsGridView
            // 
            resources.ApplyResources(this.scannedItemsGridView, "scannedItemsGridView");
            this.scannedItemsGridView.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.scannedItemsGridView.Name = "scannedItemsGridView";
            this.scannedItemsGridView.Resize += new System.EventHandler(this.scannedItemsGridView_Resize);
            // 
            // removeScanItemBtn
            // 
            resources.ApplyResources(this.removeScanItemBtn, "removeScanItemBtn");
            this.removeScanItemBtn.Name = "removeScanItemBtn";
            this.removeScanItemBtn.Click += new System.EventHandler(this.removeScanItemBtn_Click);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // inventoryTitleLabel
            // 
            resources.ApplyResources(this.inventoryTitleLabel, "inventoryTitleLabel");
            this.inventoryTitleLabel.Name = "inventoryTitleLabel";
            // 
            // UCInventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.inventoryTitleLabel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.scannedItemsGridView);
            this.Controls.Add(this.enterBarCodeBtn);
            this.Controls.Add(this.resetBarCodeBtn);
            this.Controls.Add(this.barCodeScanTextBox);
            this.Controls.Add(this.removeScanItemBtn);
            this.Controls.Add(this.resetScanBtn);
            this.Controls.Add(this.submitScan);
            this.Name = "UCInventory";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

    }
}
