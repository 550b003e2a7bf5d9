namespace Ixtedex.Mobile.App.Modules.Inventory
{
    partial class UCStockMouvement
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockMouvement));
            this.transfertOutShopWindowBtn = new System.Windows.Forms.Button();
            this.transfertOutStoreBtn = new System.Windows.Forms.Button();
            this.transferInBtn = new System.Windows.Forms.Button();
            this.storeLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.refreshStoreListBtn = new System.Windows.Forms.Button();
            this.storeComboxBox = new System.Windows.Forms.ComboBox();
            this.transfertOutDLCBtn = new System.Windows.Forms.Button();
            this.transfertOutWasteBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // transfertOutShopWindowBtn
            // 
            resources.ApplyResources(this.transfertOutShopWindowBtn, "transfertOutShopWindowBtn");
            this.transfertOutShopWindowBtn.Name = "transfertOutShopWindowBtn";
            this.transfertOutShopWindowBtn.Click += new System.EventHandler(this.transfertOutShopWindowBtn_Click);
            // 
            // transfertOutStoreBtn
            // 
            resources.ApplyResources(this.transfertOutStoreBtn, "transfertOutStoreBtn");
            this.transfertOutStoreBtn.Name = "transfertOutStoreBtn";
            this.transfertOutStoreBtn.Click += new System.EventHandler(this.transfertOutStoreBtn_Click);
            // 
            // transferInBtn
            // 
            resources.ApplyResources(this.transferInBtn, "transferInBtn");
            this.transferInBtn.Name = "transferInBtn";
            this.transferInBtn.Click += new System.EventHandler(this.transferInBtn_Click);
            // 
            // storeLabel
            // 
            resources.ApplyResources(this.storeLabel, "storeLabel");
            this.storeLabel.Name = "storeLabel";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // refreshStoreListBtn
            // 
            resources.ApplyResources(this.refreshStoreListBtn, "refreshStoreListBtn");
            this.refreshStoreListBtn.Name = "refreshStoreListBtn";
            this.refreshStoreListBtn.Click += new System.EventHandler(this.refreshStoreListBtn_Click);
            // 
            // storeComboxBox
            // 
            resources.ApplyResources(this.storeComboxBox, "storeComboxBox");
            this.storeComboxBox.Name = "storeComboxBox";
            this.storeComboxBox.SelectedIndexChanged += new System.EventHandler(this.storeComboxBox_SelectedIndexChanged);
            // 
            // transfertOutDLCBtn
            // 
            resources.ApplyResources(this.transfertOutDLCBtn, "transfertOutDLCBtn");
            this.transfertOutDLCBtn.Name = "transfertOutDLCBtn";
            this.transfertOutDLCBtn.Click += new System.EventHandler(this.transfertOutDLCBtn_Click);
            // 
            // transfertOutWasteBtn
            // 
            resources.ApplyResources(this.transfertOutWasteBtn, "transfertOutWasteBtn");
            this.transfertOutWasteBtn.Name = "transfertOutWasteBtn";
            this.transfertOutWasteBtn.Click += new System.EventHandler(this.transfertOutWasteBtn_Click);
            // 
            // UCStockMouvement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.refreshStoreListBtn);
            this.Controls.Add(this.storeComboxBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.storeLabel);
            this.Controls.Add(this.transfertOutStoreBtn);
            this.Controls.Add(this.transferInBtn);
            this.Controls.Add(this.transfertOutWasteBtn);
            this.Controls.Add(this.transfertOutDLCBtn);
            this.Controls.Add(this.transfertOutShopWindowBtn);
            this.Name = "UCStockMouvement";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button transfertOutShopWindowBtn;
        private System.Windows.Forms.Button transfertOutStoreBtn;
        private System.Windows.Forms.Button transferInBtn;
        private System.Windows.Forms.Label storeLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button refreshStoreListBtn;
        private System.Windows.Forms.ComboBox storeComboxBox;
        private System.Windows.Forms.Button transfertOutDLCBtn;
        private System.Windows.Forms.Button transfertOutWasteBtn;
    }
}
