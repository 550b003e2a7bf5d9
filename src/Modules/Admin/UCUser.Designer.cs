namespace Ixtedex.Mobile.App.Modules.Admin
{
    partial class UCUser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCUser));
            this.titleLabel = new System.Windows.Forms.Label();
            this.userComboBox = new System.Windows.Forms.ComboBox();
            this.loginBtn = new System.Windows.Forms.Button();
            this.refreshUserListBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // userComboBox
            // 
            resources.ApplyResources(this.userComboBox, "userComboBox");
            this.userComboBox.Name = "userComboBox";
            this.userComboBox.SelectedIndexChanged += new System.EventHandler(this.userComboBox_SelectedIndexChanged);
            // 
            // loginBtn
            // 
            resources.ApplyResources(this.loginBtn, "loginBtn");
            this.loginBtn.Name = "loginBtn";
            this.loginBtn.Click += new System.EventHandler(this.loginBtn_Click);
            // 
            // refreshUserListBtn
            // 
            resources.ApplyResources(this.refreshUserListBtn, "refreshUserListBtn");
            this.refreshUserListBtn.Name = "refreshUserListBtn";
            this.refreshUserListBtn.Click += new System.EventHandler(this.refreshUserListBtn_Click);
            // 
            // UCUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.refreshUserListBtn);
            this.Controls.Add(this.loginBtn);
            this.Controls.Add(this.userComboBox);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCUser";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ComboBox userComboBox;
        private System.Windows.Forms.Button loginBtn;
        private System.Windows.Forms.Button refreshUserListBtn;
    }
}
