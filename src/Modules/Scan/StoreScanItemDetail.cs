/*
 * Shows one ListItemVoucherStore line and records the location the user scans for it. The
 * constructor fills the labels from the line. The caller feeds barcodes into SetScan while the
 * form is open. After the validate button closes the form with OK, the caller reads
 * GetVoucherLine, which writes the last good scan into the line's ValidatedLocation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Modules.Delivery;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Scan
{
    /// <summary>
    /// Modal check of one line of a delivery to store: shows the product, batch, quantity and
    /// expected location, and takes the scan of the location the goods are taken from.
    /// </summary>
    public class StoreScanItemDetail : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label batchNumberLabel;
        private System.Windows.Forms.Label quantityLabel;
        private System.Windows.Forms.Label locationLabel;
        private System.Windows.Forms.Label scanLocationLabel;
        private System.Windows.Forms.Label scannedLocationLabel;
        private System.Windows.Forms.Button validateBtn;

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoreScanItemDetail));
            productLabel = new System.Windows.Forms.Label();
            batchNumberLabel = new System.Windows.Forms.Label();
            quantityLabel = new System.Windows.Forms.Label();
            locationLabel = new System.Windows.Forms.Label();
            scanLocationLabel = new System.Windows.Forms.Label();
            scannedLocationLabel = new System.Windows.Forms.Label();
            validateBtn = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // productLabel
            // 
            resources.ApplyResources(productLabel, "productLabel");
            productLabel.Name = "productLabel";
            // 
            // batchNumberLabel
            // 
            resources.ApplyResources(batchNumberLabel, "batchNumberLabel");
            batchNumberLabel.Name = "batchNumberLabel";
            // 
            // quantityLabel
            // 
            resources.ApplyResources(quantityLabel, "quantityLabel");
            quantityLabel.Name = "quantityLabel";
            // 
            // locationLabel
            // 
            resources.ApplyResources(locationLabel, "locationLabel");
            locationLabel.Name = "locationLabel";
            // 
            // scanLocationLabel
            // 
            resources.ApplyResources(scanLocationLabel, "scanLocationLabel");
            scanLocationLabel.Name = "scanLocationLabel";
            // 
            // scannedLocationLabel
            // 
            resources.ApplyResources(scannedLocationLabel, "scannedLocationLabel");
            scannedLocationLabel.Name = "scannedLocationLabel";
            // 
            // validateBtn
            // 
            resources.ApplyResources(validateBtn, "validateBtn");
            validateBtn.Name = "validateBtn";
            validateBtn.Click += new System.EventHandler(validateBtn_Click);
            // 
            // StoreScanItemDetail
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            Controls.Add(validateBtn);
            Controls.Add(scannedLocationLabel);
            Controls.Add(scanLocationLabel);
            Controls.Add(locationLabel);
            Controls.Add(quantityLabel);
            Controls.Add(batchNumberLabel);
            Controls.Add(productLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MinimizeBox = false;
            Name = "StoreScanItemDetail";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ResumeLayout(false);
        }
        #endregion

        public StoreScanItemDetail(ListItemVoucherStore voucherLine)
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);

            VoucherLine = voucherLine;
            productLabel.Text = IxtedexResources.Product + ": " + voucherLine.ProductLabel;
            batchNumberLabel.Text = voucherLine.BatchNumber;
            quantityLabel.Text = IxtedexResources.Quantity + ": " + voucherLine.Quantity.Display();
            // A line with no expected location keeps the label's resource text.
            if (voucherLine.Location != null)
            {
                locationLabel.Text = voucherLine.Location.ToString();
            }
            scanLocationLabel.Text = IxtedexResources.PleaseScanLocation;
        }

        private ListItemVoucherStore VoucherLine { get; set; }

        private Location ScannedLocation { get; set; }

        /// <summary>
        /// A location barcode replaces the one scanned before; anything else is refused and the
        /// earlier one is kept.
        /// </summary>
        public void SetScan(string lecodescane)
        {
            try
            {
                // A bad code makes GetLocationFromBarCode throw, and ScannedLocation is assigned
                // only when it returns, so the earlier location survives.
                ScannedLocation = Model.Entity.Location.GetLocationFromBarCode(lecodescane);
                scannedLocationLabel.Text = ScannedLocation.Label;
            }
            catch (Exception)
            {
                // After a good scan followed by a bad one, the label shows the error text and, on
                // the next line, the kept location's label.
                scannedLocationLabel.Text = IxtedexResources.WrongLocationBarcode + (ScannedLocation != null ? "\r\n" + ScannedLocation.Label : "");
            }
        }

        /// <summary>
        /// The line with the scanned location as its validated one (null when none was scanned).
        /// </summary>
        public ListItemVoucherStore GetVoucherLine()
        {
            // The line object given to the constructor is changed in place, so the caller's own
            // reference also sees ValidatedLocation.
            VoucherLine.ValidatedLocation = ScannedLocation;
            return VoucherLine;
        }

        private void validateBtn_Click(object sender, EventArgs e)
        {
            // A ShowDialog caller receives OK only through this button.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
