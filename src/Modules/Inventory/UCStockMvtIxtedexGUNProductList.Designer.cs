namespace Ixtedex.Mobile.App.Modules.Inventory
{
    partial class UCStockMvtIxtedexGUNProductList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockMvtIxtedexGUNProductList));
            this.titleLabel = new System.Windows.Forms.Label();
            this.submitChangeBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.scanLocationChangeLabelText = new System.Windows.Forms.Label();
            this.scanTargetLocation = new System.Windows.Forms.Label();
            this.itemsAtLocationListView = new System.Windows.Forms.ListView();
            this.ProductCol = new System.Windows.Forms.ColumnHeader();
            this.BatchCol = new System.Windows.Forms.ColumnHeader();
            this.QuantityCol = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // submitChangeBtn
            // 
            resources.ApplyResources(this.submitChangeBtn, "submitChangeBtn");
            this.submitChangeBtn.Name = "submitChangeBtn";
            this.submitChangeBtn.Click += new System.EventHandler(this.submitChangeBtn_Click);
            // 
            // resetBtn
            // 
            resources.ApplyResources(this.resetBtn, "resetBtn");
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // scanLocationChangeLabelText
            // 
            resources.ApplyResources(this.scanLocationChangeLabelText, "scanLocationChangeLabelText");
            this.scanLocationChangeLabelText.Name = "scanLocationChangeLabelText";
            // 
            // scanTargetLocation
            // 
            resources.ApplyResources(this.scanTargetLocation, "scanTargetLocation");
            this.scanTargetLocation.Name = "scanTargetLocation";
            // 
            // itemsAtLocationListView
            // 
            resources.ApplyResources(this.itemsAtLocationListView, "itemsAtLocationListView");
            this.itemsAtLocationListView.Columns.Add(this.ProductCol);
            this.itemsAtLocationListView.Columns.Add(this.BatchCol);
            this.itemsAtLocationListView.Columns.Add(this.QuantityCol);
            this.itemsAtLocationListView.Name = "itemsAtLocationListView";
            this.itemsAtLocationListView.View = System.Windows.Forms.View.Details;
            // 
            // ProductCol
            // 
            resources.ApplyResources(this.ProductCol, "ProductCol");
            // 
            // BatchCol
            // 
            resources.ApplyResources(this.BatchCol, "BatchCol");
            // 
            // QuantityCol
            // 
            resources.ApplyResources(this.QuantityCol, "QuantityCol");
            // 
            // UCStockMvtIxtedexGUNProductList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.itemsAtLocationListView);
            this.Controls.Add(this.scanTargetLocation);
            this.Controls.Add(this.scanLocationChangeLabelText);
            this.Controls.Add(this.resetBtn);
            this.Controls.Add(this.submitChangeBtn);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCStockMvtIxtedexGUNProductList";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button submitChangeBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Label scanLocationChangeLabelText;
        private System.Windows.Forms.Label scanTargetLocation;
        private System.Windows.Forms.ListView itemsAtLocationListView;
        private System.Windows.Forms.ColumnHeader ProductCol;
        private System.Windows.Forms.ColumnHeader BatchCol;
        private System.Windows.Forms.ColumnHeader QuantityCol;
    }
}
