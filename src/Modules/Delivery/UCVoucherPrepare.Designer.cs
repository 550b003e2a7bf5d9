using System;
using System.Windows.Forms;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    partial class UCVoucherPrepare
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVoucherPrepare));
            this.titleLabel = new System.Windows.Forms.Label();
            this.startPickingBtn = new System.Windows.Forms.Button();
            this.itemsInVoucherListView = new System.Windows.Forms.ListView();
            this.QuantityCol = new System.Windows.Forms.ColumnHeader();
            this.quantityScannedCol = new System.Windows.Forms.ColumnHeader();
            this.LocationCol = new System.Windows.Forms.ColumnHeader();
            this.ProductCol = new System.Windows.Forms.ColumnHeader();
            this.BatchCol = new System.Windows.Forms.ColumnHeader();
            this.batchScannedCol = new System.Windows.Forms.ColumnHeader();
            this.voucherNumberLabel = new System.Windows.Forms.Label();
            this.voucherContactLabel = new System.Windows.Forms.Label();
            this.editLineBtn = new System.Windows.Forms.Button();
            this.newLineBtn = new System.Windows.Forms.Button();
            this.validateBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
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
            this.itemsInVoucherListView.Columns.Add(this.quantityScannedCol);
            this.itemsInVoucherListView.Columns.Add(this.LocationCol);
            this.itemsInVoucherListView.Columns.Add(this.ProductCol);
            this.itemsInVoucherListView.Columns.Add(this.BatchCol);
            this.itemsInVoucherListView.Columns.Add(this.batchScannedCol);
            this.itemsInVoucherListView.FullRowSelect = true;
            this.itemsInVoucherListView.Name = "itemsInVoucherListView";
            this.itemsInVoucherListView.View = System.Windows.Forms.View.Details;
            // 
            // QuantityCol
            // 
            resources.ApplyResources(this.QuantityCol, "QuantityCol");
            // 
            // quantityScannedCol
            // 
            resources.ApplyResources(this.quantityScannedCol, "quantityScannedCol");
            // 
            // LocationCol
            // 
            resources.ApplyResources(this.LocationCol, "LocationCol");
            // 
            // ProductCol
            // 
            resources.ApplyResources(this.ProductCol, "ProductCol");
            // 
            // BatchCol
            // 
            resources.ApplyResources(this.BatchCol, "BatchCol");
            // 
            // batchScannedCol
            // 
            resources.ApplyResources(this.batchScannedCol, "batchScannedCol");
            // 
            // voucherNumberLabel
            // 
            resources.ApplyResources(this.voucherNumberLabel, "voucherNumberLabel");
            this.voucherNumberLabel.Name = "voucherNumberLabel";
            // 
            // voucherContactLabel
            // 
            resources.ApplyResources(this.voucherContactLabel, "voucherContactLabel");
            this.voucherContactLabel.Name = "voucherContactLabel";
            // 
            // editLineBtn
            // 
            resources.ApplyResources(this.editLineBtn, "editLineBtn");
            this.editLineBtn.Name = "editLineBtn";
            this.editLineBtn.Click += new System.EventHandler(this.editLineBtn_Click);
            // 
            // newLineBtn
            // 
            resources.ApplyResources(this.newLineBtn, "newLineBtn");
            this.newLineBtn.Name = "newLineBtn";
            this.newLineBtn.Click += new System.EventHandler(this.newLineBtn_Click);
            // 
            // validateBtn
            // 
            resources.ApplyResources(this.validateBtn, "validateBtn");
            this.validateBtn.Name = "validateBtn";
            this.validateBtn.Click += new System.EventHandler(this.validateBtn_Click);
            // 
            // deleteBtn
            // 
            resources.ApplyResources(this.deleteBtn, "deleteBtn");
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // UCVoucherPrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.voucherContactLabel);
            this.Controls.Add(this.voucherNumberLabel);
            this.Controls.Add(this.itemsInVoucherListView);
            this.Controls.Add(this.newLineBtn);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.editLineBtn);
            this.Controls.Add(this.validateBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.startPickingBtn);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCVoucherPrepare";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private Label titleLabel;
        private Button startPickingBtn;
        private ListView itemsInVoucherListView;
        private ColumnHeader ProductCol;
        private ColumnHeader BatchCol;
        private ColumnHeader QuantityCol;
        private ColumnHeader LocationCol;
        private Label voucherNumberLabel;
        private Label voucherContactLabel;
        private Button editLineBtn;
        private Button newLineBtn;
        private Button validateBtn;
        private ColumnHeader batchScannedCol;
        private ColumnHeader quantityScannedCol;
        private Button deleteBtn;
        private Button cancelBtn;


    }

}
