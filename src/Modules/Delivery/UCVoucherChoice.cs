/*
 * Lets the user pick a delivery voucher from the locally stored list and opens the preparation
 * screen for it. The constructor loads stored delivery-type vouchers sorted by label. The refresh
 * button fetches the current store's deliveries to prepare, replaces the stored delivery vouchers
 * with them and rebinds the combo box. Both paths go through RefreshVoucherComboBox, which adds a
 * placeholder at the top. The handle button is enabled only while a voucher with a positive
 * IxtedexId is selected, and it opens UCVoucherPrepare through the main form two parents up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.API.DAO;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    public class UCVoucherChoice : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button refreshVoucherListBtn;
        private System.Windows.Forms.Button handleDeliveryBtn;
        private System.Windows.Forms.ComboBox voucherComboBox;

        public UCVoucherChoice()
        {
            InitializeComponent();

            this.BackColor = Color.FromArgb(247, 250, 251);

            // Starts disabled; only voucherComboBox_SelectedIndexChanged enables it, and only for
            // a voucher with a positive IxtedexId.
            handleDeliveryBtn.Enabled = false;

            var vouchers = (from c in VoucherAPIDAO.Instance.GetAll("", "voucher_type_id = " + (int)TYPE_BON.LIVRAISON, null, "")
                            orderby c.Label
                            select c).ToList();

            RefreshVoucherComboBox(vouchers);
        }

        /// <summary>
        /// Modifies the list it is given, so both callers pass a fresh list built with ToList.
        /// </summary>
        void RefreshVoucherComboBox(List<VoucherAPI> vouchers)
        {
            // Puts a blank placeholder at index 0 so nothing real is preselected; its IxtedexId
            // stays at the default, so the checks below treat it as not selectable.
            vouchers.Insert(0, new VoucherAPI { Id = -1 });

            voucherComboBox.DataSource = vouchers;
            voucherComboBox.DisplayMember = "Label";
            // Selection checks rely on IxtedexId being positive, so real vouchers must carry one
            // above zero.
            voucherComboBox.ValueMember = "IxtedexId";
        }

        private void handleDeliveryBtn_Click(object sender, EventArgs e)
        {
            if (voucherComboBox.SelectedItem != null)
            {
                var voucher = voucherComboBox.SelectedItem as VoucherAPI;
                // Same test as the selection handler. The cast below requires this control to sit
                // in a container whose parent is IxtedexMobileAppMainForm; otherwise it throws.
                if (voucher != null && voucher.IxtedexId > 0)
                {
                    ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new UCVoucherPrepare(voucher));
                }
            }            
        }

        private void voucherComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            handleDeliveryBtn.Enabled = false;

            if (voucherComboBox.SelectedItem != null)
            {
                var voucher = voucherComboBox.SelectedItem as VoucherAPI;
                if (voucher != null && voucher.IxtedexId > 0)
                {
                    handleDeliveryBtn.Enabled = true;
                }
            }
        }

        private void refreshVoucherListBtn_Click(object sender, EventArgs e)
        {
            IxtedexUITools.ShowLoadingForm();
            try
            {
                var lstDeliveriesToPrepare = APIVoucherAPIDAO.Instance.GetDeliveriesToPrepare(IxtedexMobileAppConfiguration.Instance.CurrentStoreId);

                // An empty list is also what a failed request gives: the cached vouchers are kept.
                if (!lstDeliveriesToPrepare.Any())
                    return;

                // Only delivery-type vouchers are deleted before the fetched list is inserted, so
                // locally stored vouchers of other types are kept.
                VoucherAPIDAO.Instance.DeleteAll("voucher_type_id = " + (int)TYPE_BON.LIVRAISON);

                VoucherAPIDAO.Instance.BulkInsert(lstDeliveriesToPrepare);

                RefreshVoucherComboBox((from c in lstDeliveriesToPrepare
                                        orderby c.Label
                                        select c).ToList());
            }
            finally
            {
                // Runs even when the empty-list return or an exception leaves early, so the
                // loading form is always hidden.
                IxtedexUITools.HideLoadingForm();
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVoucherChoice));
            this.titleLabel = new System.Windows.Forms.Label();
            this.refreshVoucherListBtn = new System.Windows.Forms.Button();
            this.handleDeliveryBtn = new System.Windows.Forms.Button();
            this.voucherComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // refreshVoucherListBtn
            // 
            resources.ApplyResources(this.refreshVoucherListBtn, "refreshVoucherListBtn");
            this.refreshVoucherListBtn.Name = "refreshVoucherListBtn";
            this.refreshVoucherListBtn.Click += new System.EventHandler(this.refreshVoucherListBtn_Click);
            // 
            // handleDeliveryBtn
            // 
            resources.ApplyResources(this.handleDeliveryBtn, "handleDeliveryBtn");
            this.handleDeliveryBtn.Name = "handleDeliveryBtn";
            this.handleDeliveryBtn.Click += new System.EventHandler(this.handleDeliveryBtn_Click);
            // 
            // voucherComboBox
            // 
            resources.ApplyResources(this.voucherComboBox, "voucherComboBox");
            this.voucherComboBox.Name = "voucherComboBox";
            this.voucherComboBox.SelectedIndexChanged += new System.EventHandler(this.voucherComboBox_SelectedIndexChanged);
            // 
            // UCVoucherChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.voucherComboBox);
            this.Controls.Add(this.handleDeliveryBtn);
            this.Controls.Add(this.refreshVoucherListBtn);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCVoucherChoice";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
