/*
 * Full-screen, borderless dialog that shows the given message with three buttons. Each button
 * closes it with its own DialogResult, so the caller reads the choice from ShowDialog, and Escape
 * gives Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    /// <summary>
    /// Asks how to submit an inventory: Yes sends it, No sends it as a temporary submission so the
    /// count goes on, Cancel sends nothing.
    /// </summary>
    public class InventorySubmitDialogForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button yesBtn;
        private System.Windows.Forms.Button noBtn;
        private System.Windows.Forms.Button cancelBtn;

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorySubmitDialogForm));
            messageLabel = new System.Windows.Forms.Label();
            yesBtn = new System.Windows.Forms.Button();
            noBtn = new System.Windows.Forms.Button();
            cancelBtn = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // messageLabel
            // 
            resources.ApplyResources(messageLabel, "messageLabel");
            messageLabel.Name = "messageLabel";
            // 
            // yesBtn
            // 
            resources.ApplyResources(yesBtn, "yesBtn");
            yesBtn.DialogResult = System.Windows.Forms.DialogResult.Yes;
            yesBtn.Name = "yesBtn";
            // 
            // noBtn
            // 
            resources.ApplyResources(noBtn, "noBtn");
            noBtn.DialogResult = System.Windows.Forms.DialogResult.No;
            noBtn.Name = "noBtn";
            // 
            // cancelBtn
            // 
            resources.ApplyResources(cancelBtn, "cancelBtn");
            cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelBtn.Name = "cancelBtn";
            // 
            // InventorySubmitDialogForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            CancelButton = cancelBtn;
            Controls.Add(cancelBtn);
            Controls.Add(noBtn);
            Controls.Add(yesBtn);
            Controls.Add(messageLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MinimizeBox = false;
            Name = "InventorySubmitDialogForm";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ResumeLayout(false);
        }
        #endregion

        public InventorySubmitDialogForm(string message)
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            // Set after InitializeComponent so the caller's text replaces the resource text.
            messageLabel.Text = message;
        }
    }
}
