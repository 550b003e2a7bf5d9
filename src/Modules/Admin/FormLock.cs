/*
 * Full-screen modal form that guards the admin screen: LoadUC opens it with ShowDialog and
 * continues only on DialogResult.Yes. The login button returns Yes when the text matches a fixed
 * string; otherwise it shows an error and the form stays open. The cancel button returns Cancel,
 * and the Wi-Fi button adds the profile through WifiUtils and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Admin
{
    public class FormLock : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Label label1;
        private TextBox passwordTxt;
        private Button btnLogin;
        private Button cancelBtn;
        private Label invalidPasswordLabel;
        private Button ixtedexWifiProfileBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLock));
            mainMenu1 = new System.Windows.Forms.MainMenu();
            label1 = new System.Windows.Forms.Label();
            passwordTxt = new System.Windows.Forms.TextBox();
            btnLogin = new System.Windows.Forms.Button();
            cancelBtn = new System.Windows.Forms.Button();
            invalidPasswordLabel = new System.Windows.Forms.Label();
            ixtedexWifiProfileBtn = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // passwordTxt
            // 
            resources.ApplyResources(passwordTxt, "passwordTxt");
            passwordTxt.Name = "passwordTxt";
            // 
            // btnLogin
            // 
            resources.ApplyResources(btnLogin, "btnLogin");
            btnLogin.Name = "btnLogin";
            btnLogin.Click += new System.EventHandler(btnLogin_Click);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(cancelBtn, "cancelBtn");
            cancelBtn.Name = "cancelBtn";
            // 
            // invalidPasswordLabel
            // 
            resources.ApplyResources(invalidPasswordLabel, "invalidPasswordLabel");
            invalidPasswordLabel.Name = "invalidPasswordLabel";
            // 
            // ixtedexWifiProfileBtn
            // 
            resources.ApplyResources(ixtedexWifiProfileBtn, "ixtedexWifiProfileBtn");
            ixtedexWifiProfileBtn.Name = "ixtedexWifiProfileBtn";
            ixtedexWifiProfileBtn.Click += new System.EventHandler(ixtedexWifiProfileBtn_Click);
            // 
            // FormLock
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            Controls.Add(invalidPasswordLabel);
            Controls.Add(ixtedexWifiProfileBtn);
            Controls.Add(cancelBtn);
            Controls.Add(btnLogin);
            Controls.Add(passwordTxt);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MinimizeBox = false;
            Name = "FormLock";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ResumeLayout(false);
        }
        #endregion

        public FormLock()
        {
            InitializeComponent();

            this.BackColor = Color.FromArgb(247, 250, 251);
            // Giving the button a DialogResult makes a click close the modal form with Cancel
            // without needing a handler.
            this.cancelBtn.DialogResult = DialogResult.Cancel;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            //on verifie le pass edit
            if (this.passwordTxt.Text == "ADMIN_PASSWORD_PLACEHOLDER")
            {
                this.invalidPasswordLabel.Text = "";
                // Yes is the only result LoadUC accepts before it opens the configuration screen.
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
            else
            {
                this.invalidPasswordLabel.Text = IxtedexResources.InvalidPassword;
            }
        }

        private void ixtedexWifiProfileBtn_Click(object sender, EventArgs e)
        {
            // The Boolean result is ignored and no DialogResult is set, so the caller treats this
            // close as a refusal.
            Model.Utils.Device.WifiUtils.AddIxtedexWifi();

            this.Close();
        }
    }
}
