namespace Ixtedex.Mobile.App.Modules.Main
{
    partial class UCHome
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button inventoryBtn;
        private System.Windows.Forms.Button stockBtn;
        private System.Windows.Forms.Button settingBtn;
        private System.Windows.Forms.Button deliveryBtn;
        private System.Windows.Forms.Button productListRefreshBtn;
        private System.Windows.Forms.Button handleDeliveryOutBtn;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCHome));
            this.inventoryBtn = new System.Windows.Forms.Button();
            this.stockBtn = new System.Windows.Forms.Button();
            this.settingBtn = new System.Windows.Forms.Button();
            this.deliveryBtn = new System.Windows.Forms.Button();
            this.productListRefreshBtn = new System.Windows.Forms.Button();
            this.handleDeliveryOutBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // inventoryBtn
            // 
            resources.ApplyResources(this.inventoryBtn, "inventoryBtn");
            this.inventoryBtn.Name = "inventoryBtn";
            this.inventoryBtn.Click += new System.EventHandler(this.inventoryBtn_Click);
            // 
            // stockBtn
            // 
            resources.ApplyResources(this.stockBtn, "stockBtn");
            this.stockBtn.Name = "stockBtn";
            this.stockBtn.Click += new System.EventHandler(this.stockBtn_Click);
            // 
            // settingBtn
            // 
            resources.ApplyResources(this.settingBtn, "settingBtn");
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Click += new System.EventHandler(this.settingBtn_Click);
            // 
            // deliveryBtn
            // 
            resources.ApplyResources(this.deliveryBtn, "deliveryBtn");
            this.deliveryBtn.Name = "deliveryBtn";
            this.deliveryBtn.Click += new System.EventHandler(this.deliveryBtn_Click);
            // 
            // productListRefreshBtn
            // 
            resources.ApplyResources(this.productListRefreshBtn, "productListRefreshBtn");
            this.productListRefreshBtn.Name = "productListRefreshBtn";
            this.productListRefreshBtn.Click += new System.EventHandler(this.productListRefreshBtn_Click);
            // 
            // handleDeliveryOutBtn
            // 
            resources.ApplyResources(this.handleDeliveryOutBtn, "handleDeliveryOutBtn");
            this.handleDeliveryOutBtn.Name = "handleDeliveryOutBtn";
            this.handleDeliveryOutBtn.Click += new System.EventHandler(this.handleDeliveryOutBtn_Click);
            // 
            // UCHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.productListRefreshBtn);
            this.Controls.Add(this.handleDeliveryOutBtn);
            this.Controls.Add(this.deliveryBtn);
            this.Controls.Add(this.settingBtn);
            this.Controls.Add(this.stockBtn);
            this.Controls.Add(this.inventoryBtn);
            this.Name = "UCHome";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
    }
}
