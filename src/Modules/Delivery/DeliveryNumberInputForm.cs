/*
 * Asks the user how many boxes a set of deliveries holds and confirms that count before closing as
 * a dialog. The constructor adds every delivery's follow-up number to the label. The confirm
 * button parses the entered count and compares it with the sum of the deliveries' item counts. A
 * mismatch shows a Yes/No warning and a match shows an OK/Cancel confirmation. Only the
 * affirmative answer sets DialogResult and closes the form, and tapping the form background
 * disables the soft input panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using Ixtedex.Mobile.App.Model.EntityDAO;
using System.Windows.Forms;
using datalogic.datacapture;
using Ixtedex.Mobile.App.Model.Utils.UI;
using System.Drawing;
using Ixtedex.Mobile.App.Model.Common;
using System.Media;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    public class DeliveryNumberInputForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label labelNumberOfBoxes;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TextBox numberOfBoxesInDeliveryTextbox;
        private System.Windows.Forms.Button manageDeliveryBtn;
        private System.Windows.Forms.Button cancelBtn;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        /// <summary>
        /// Set once in the constructor. The label and both confirmation messages list the same
        /// follow-up numbers from it.
        /// </summary>
        private List<VoucherAPI> DeliveriesToManage { get; set; }

        public DeliveryNumberInputForm(List<VoucherAPI> deliveries)
        {
            InitializeComponent();

            DeliveriesToManage = deliveries;
            // Example: follow-up numbers 12 and 15 append " - 12, 15" to the label's resource
            // text; deliveries must not be null, since Select runs on it here.
            labelNumberOfBoxes.Text += $" - {string.Join(", ", DeliveriesToManage.Select(c => c.FollowUpNumber.ToString()).ToArray())}";

            // With DialogResult set on the button, a click closes the modal form with Cancel
            // without needing a handler.
            this.cancelBtn.DialogResult = DialogResult.Cancel;
        }

        private void manageDeliveryBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(numberOfBoxesInDeliveryTextbox.Text))
            {
                MessageBox.Show(IxtedexResources.MustFillAllFields, IxtedexResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }
            else
            {
                Int32 numberOfBoxes = 0;

                try
                {
                    // Trim allows surrounding spaces. Parse throws on letters or on values outside
                    // the Int32 range, and the catch turns that into a message; negative numbers
                    // pass.
                    numberOfBoxes = Int32.Parse(numberOfBoxesInDeliveryTextbox.Text.Trim());
                }
                catch
                {
                    MessageBox.Show(IxtedexResources.MustBeAValidNumber, IxtedexResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                    return;
                }

                // Example: deliveries with 3 and 4 items sum to 7, so entering 6 shows the warning
                // and entering 7 shows the confirmation.
                if (DeliveriesToManage.Sum(c => c.NumberOfItems) != numberOfBoxes)
                {
                    string strWarning = String.Format(IxtedexResources.ManageDeliveryBoxText, string.Join(", ", DeliveriesToManage.Select(c => c.FollowUpNumber.ToString()).ToArray()), numberOfBoxes);
                    DialogResult result = MessageBox.Show(strWarning, IxtedexResources.ManageDeliveryTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    // Assigning DialogResult closes the modal form. Answering No leaves it open so
                    // the count can be edited.
                    if (result == DialogResult.Yes)
                        DialogResult = result;
                }
                else
                {
                    string strWarning = String.Format(IxtedexResources.ManageDeliveryBoxTextOK, string.Join(", ", DeliveriesToManage.Select(c => c.FollowUpNumber.ToString()).ToArray()), numberOfBoxes);
                    DialogResult result = MessageBox.Show(strWarning, IxtedexResources.ManageDeliveryTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.OK)
                        DialogResult = result;
                }
            }
        }

        private void DeliveryNumberInputForm_Click(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeliveryNumberInputForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.labelNumberOfBoxes = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.numberOfBoxesInDeliveryTextbox = new System.Windows.Forms.TextBox();
            this.manageDeliveryBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // labelNumberOfBoxes
            // 
            resources.ApplyResources(this.labelNumberOfBoxes, "labelNumberOfBoxes");
            this.labelNumberOfBoxes.Name = "labelNumberOfBoxes";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // numberOfBoxesInDeliveryTextbox
            // 
            resources.ApplyResources(this.numberOfBoxesInDeliveryTextbox, "numberOfBoxesInDeliveryTextbox");
            this.numberOfBoxesInDeliveryTextbox.Name = "numberOfBoxesInDeliveryTextbox";
            // 
            // manageDeliveryBtn
            // 
            resources.ApplyResources(this.manageDeliveryBtn, "manageDeliveryBtn");
            this.manageDeliveryBtn.Name = "manageDeliveryBtn";
            this.manageDeliveryBtn.Click += new System.EventHandler(this.manageDeliveryBtn_Click);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            // 
            // DeliveryNumberInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.manageDeliveryBtn);
            this.Controls.Add(this.numberOfBoxesInDeliveryTextbox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.labelNumberOfBoxes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "DeliveryNumberInputForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Click += new System.EventHandler(this.DeliveryNumberInputForm_Click);
            this.ResumeLayout(false);
        }
    }
}
