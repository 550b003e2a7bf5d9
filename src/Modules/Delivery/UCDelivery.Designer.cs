using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    partial class UCDelivery
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label titleLabel;
        private Button refreshDeliveryListBtn;
        private Label deliveryLabel;
        private Label searchLabel;
        private TextBox searchDeliveryTextBox;
        private Button manageDeliveryBtn;
        private ListView deliveryListView;
        private ColumnHeader columnHeaderCheckbox;
        private ColumnHeader columnHeaderText;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDelivery));
            this.titleLabel = new System.Windows.Forms.Label();
            this.refreshDeliveryListBtn = new System.Windows.Forms.Button();
            this.deliveryLabel = new System.Windows.Forms.Label();
            this.searchLabel = new System.Windows.Forms.Label();
            this.searchDeliveryTextBox = new System.Windows.Forms.TextBox();
            this.manageDeliveryBtn = new System.Windows.Forms.Button();
            this.deliveryListView = new System.Windows.Forms.ListView();
            this.columnHeaderCheckbox = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // refreshDeliveryListBtn
            // 
            resources.ApplyResources(this.refreshDeliveryListBtn, "refreshDeliveryListBtn");
            this.refreshDeliveryListBtn.Name = "refreshDeliveryListBtn";
            this.refreshDeliveryListBtn.Click += new System.EventHandler(this.refreshDeliveryListBtn_Click);
            // 
            // deliveryLabel
            // 
            resources.ApplyResources(this.deliveryLabel, "deliveryLabel");
            this.deliveryLabel.Name = "deliveryLabel";
            // 
            // searchLabel
            // 
            resources.ApplyResources(this.searchLabel, "searchLabel");
            this.searchLabel.Name = "searchLabel";
            // 
            // searchDeliveryTextBox
            // 
            resources.ApplyResources(this.searchDeliveryTextBox, "searchDeliveryTextBox");
            this.searchDeliveryTextBox.Name = "searchDeliveryTextBox";
            // 
            // manageDeliveryBtn
            // 
            resources.ApplyResources(this.manageDeliveryBtn, "manageDeliveryBtn");
            this.manageDeliveryBtn.Name = "manageDeliveryBtn";
            this.manageDeliveryBtn.Click += new System.EventHandler(this.manageDeliveryBtn_Click);
            // 
            // deliveryListView
            // 
            this.deliveryListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.deliveryListView, "deliveryListView");
            this.deliveryListView.CheckBoxes = true;
            this.deliveryListView.Columns.Add(this.columnHeaderCheckbox);
            this.deliveryListView.Columns.Add(this.columnHeaderText);
            this.deliveryListView.FullRowSelect = true;
            this.deliveryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.deliveryListView.Name = "deliveryListView";
            this.deliveryListView.View = System.Windows.Forms.View.Details;
            this.deliveryListView.ItemActivate += new System.EventHandler(this.deliveryListView_ItemActivate);
            this.deliveryListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.deliveryListView_ItemCheck);
            // 
            // columnHeaderCheckbox
            // 
            resources.ApplyResources(this.columnHeaderCheckbox, "columnHeaderCheckbox");
            // 
            // columnHeaderText
            // 
            resources.ApplyResources(this.columnHeaderText, "columnHeaderText");
            // 
            // UCDelivery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.deliveryListView);
            this.Controls.Add(this.manageDeliveryBtn);
            this.Controls.Add(this.searchDeliveryTextBox);
            this.Controls.Add(this.searchLabel);
            this.Controls.Add(this.refreshDeliveryListBtn);
            this.Controls.Add(this.deliveryLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCDelivery";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

    }
}
