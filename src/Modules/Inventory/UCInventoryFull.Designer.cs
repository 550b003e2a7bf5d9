namespace Ixtedex.Mobile.App.Modules.Inventory
{
    partial class UCInventoryFull
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCInventoryFull));
            this.titleLabel = new System.Windows.Forms.Label();
            this.itemsInInventoryListView = new System.Windows.Forms.ListView();
            this.QuantityCol = new System.Windows.Forms.ColumnHeader();
            this.ProductCol = new System.Windows.Forms.ColumnHeader();
            this.BatchCol = new System.Windows.Forms.ColumnHeader();
            this.inventorySubmitBtn = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.editBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // itemsInInventoryListView
            // 
            resources.ApplyResources(this.itemsInInventoryListView, "itemsInInventoryListView");
            this.itemsInInventoryListView.Columns.Add(this.QuantityCol);
            this.itemsInInventoryListView.Columns.Add(this.ProductCol);
            this.itemsInInventoryListView.Columns.Add(this.BatchCol);
            this.itemsInInventoryListView.FullRowSelect = true;
            this.itemsInInventoryListView.Name = "itemsInInventoryListView";
            this.itemsInInventoryListView.View = System.Windows.Forms.View.Details;
            // 
            // QuantityCol
            // 
            resources.ApplyResources(this.QuantityCol, "QuantityCol");
            // 
            // ProductCol
            // 
            resources.ApplyResources(this.ProductCol, "ProductCol");
            // 
            // BatchCol
            // 
            resources.ApplyResources(this.BatchCol, "BatchCol");
            // 
            // inventorySubmitBtn
            // 
            resources.ApplyResources(this.inventorySubmitBtn, "inventorySubmitBtn");
            this.inventorySubmitBtn.Name = "inventorySubmitBtn";
            this.inventorySubmitBtn.Click += new System.EventHandler(this.inventorySubmitBtn_Click);
            // 
            // removeBtn
            // 
            resources.ApplyResources(this.removeBtn, "removeBtn");
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // editBtn
            // 
            resources.ApplyResources(this.editBtn, "editBtn");
            this.editBtn.Name = "editBtn";
            this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
            // 
            // addBtn
            // 
            resources.ApplyResources(this.addBtn, "addBtn");
            this.addBtn.Name = "addBtn";
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // UCInventoryFull
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.editBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.removeBtn);
            this.Controls.Add(this.inventorySubmitBtn);
            this.Controls.Add(this.itemsInInventoryListView);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCInventoryFull";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ListView itemsInInventoryListView;
        private System.Windows.Forms.ColumnHeader ProductCol;
        private System.Windows.Forms.ColumnHeader BatchCol;
        private System.Windows.Forms.ColumnHeader QuantityCol;
        private System.Windows.Forms.Button inventorySubmitBtn;
        private System.Windows.Forms.Button removeBtn;
        private System.Windows.Forms.Button editBtn;
        private System.Windows.Forms.Button addBtn;
    }
}
