namespace Ixtedex.Mobile.App.Modules.Delivery
{
    partial class UCVouchersStore
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVouchersStore));
            this.titleLabel = new System.Windows.Forms.Label();
            this.startPickingBtn = new System.Windows.Forms.Button();
            this.itemsInVoucherListView = new System.Windows.Forms.ListView();
            this.QuantityCol = new System.Windows.Forms.ColumnHeader();
            this.LocationCol = new System.Windows.Forms.ColumnHeader();
            this.LocationScannedCol = new System.Windows.Forms.ColumnHeader();
            this.ProductCol = new System.Windows.Forms.ColumnHeader();
            this.BatchCol = new System.Windows.Forms.ColumnHeader();
            this.validateBtn = new System.Windows.Forms.Button();
            this.editBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // startPickingBtn
            // 
            resources.ApplyResources(this.startPickingBtn, "startPickingBtn");
            this.startPickingBtn.Name = "startPickingBtn";
            this.startPickingBtn.Click += new System.EventHandler(this.startPickingBtn_Click);
            // 
            // itemsInVoucherListView
            // 
            resources.ApplyResources(this.itemsInVoucherListView, "itemsInVoucherListView");
            this.itemsInVoucherListView.Columns.Add(this.QuantityCol);
            this.itemsInVoucherListView.Columns.Add(this.LocationCol);
            this.itemsInVoucherListView.Columns.Add(this.LocationScannedCol);
            this.itemsInVoucherListView.Columns.Add(this.ProductCol);
            this.itemsInVoucherListView.Columns.Add(this.BatchCol);
            this.itemsInVoucherListView.FullRowSelect = true;
            this.itemsInVoucherListView.Name = "itemsInVoucherListView";
            this.itemsInVoucherListView.View = System.Windows.Forms.View.Details;
            this.itemsInVoucherListView.SelectedIndexChanged += new System.EventHandler(this.itemsInVoucherListView_SelectedIndexChanged);
            // 
            // QuantityCol
            // 
            resources.ApplyResources(this.QuantityCol, "QuantityCol");
            // 
            // LocationCol
            // 
            resources.ApplyResources(this.LocationCol, "LocationCol");
            // 
            // LocationScannedCol
            // 
            resources.ApplyResources(this.LocationScannedCol, "LocationScannedCol");
            // 
            // ProductCol
            // 
            resources.ApplyResources(this.ProductCol, "ProductCol");
            // 
            // BatchCol
            // 
            resources.ApplyResources(this.BatchCol, "BatchCol");
            // 
            // validateBtn
            // 
            resources.ApplyResources(this.validateBtn, "validateBtn");
            this.validateBtn.Name = "validateBtn";
            this.validateBtn.Click += new System.EventHandler(this.validateBtn_Click);
            // 
            // editBtn
            // 
            resources.ApplyResources(this.editBtn, "editBtn");
            this.editBtn.Name = "editBtn";
            this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
            // 
            // UCVouchersStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.itemsInVoucherListView);
            this.Controls.Add(this.validateBtn);
            this.Controls.Add(this.editBtn);
            this.Controls.Add(this.startPickingBtn);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCVouchersStore";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button startPickingBtn;
        private System.Windows.Forms.ListView itemsInVoucherListView;
        private System.Windows.Forms.ColumnHeader ProductCol;
        private System.Windows.Forms.ColumnHeader BatchCol;
        private System.Windows.Forms.ColumnHeader QuantityCol;
        private System.Windows.Forms.ColumnHeader LocationCol;
        private System.Windows.Forms.Button validateBtn;
        private System.Windows.Forms.ColumnHeader LocationScannedCol;
        private System.Windows.Forms.Button editBtn;
    }
}
