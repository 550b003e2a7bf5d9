namespace Ixtedex.Mobile.App.Modules.Inventory
{
    partial class UCStockMvtIxtedexGUN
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockMvtIxtedexGUN));
            this.titleLabel = new System.Windows.Forms.Label();
            this.scanLocationChangeLabelText = new System.Windows.Forms.Label();
            this.submitChangeBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // scanLocationChangeLabelText
            // 
            resources.ApplyResources(this.scanLocationChangeLabelText, "scanLocationChangeLabelText");
            this.scanLocationChangeLabelText.Name = "scanLocationChangeLabelText";
            // 
            // submitChangeBtn
            // 
            resources.ApplyResources(this.submitChangeBtn, "submitChangeBtn");
            this.submitChangeBtn.Name = "submitChangeBtn";
            this.submitChangeBtn.Click += new System.EventHandler(this.submitChangeBtn_Click);
            // 
            // UCStockMvtIxtedexGUN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.submitChangeBtn);
            this.Controls.Add(this.scanLocationChangeLabelText);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCStockMvtIxtedexGUN";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label scanLocationChangeLabelText;
        private System.Windows.Forms.Button submitChangeBtn;
    }
}
