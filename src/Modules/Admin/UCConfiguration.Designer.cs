using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Common;

namespace Ixtedex.Mobile.App.Modules.Admin
{
    partial class UCConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCConfiguration));
            this.apiUrlLabel = new System.Windows.Forms.Label();
            this.apiUrlTextBox = new System.Windows.Forms.TextBox();
            this.storeLabel = new System.Windows.Forms.Label();
            this.storeComboxBox = new System.Windows.Forms.ComboBox();
            this.refreshStoreListBtn = new System.Windows.Forms.Button();
            this.saveConfigurationBtn = new System.Windows.Forms.Button();
            this.refreshProductsBtn = new System.Windows.Forms.Button();
            this.gunAppTypeSelectList = new System.Windows.Forms.ComboBox();
            this.gunAppTypeLabel = new System.Windows.Forms.Label();
            this.batchMandatoryCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // apiUrlLabel
            // 
            resources.ApplyResources(this.apiUrlLabel, "apiUrlLabel");
            this.apiUrlLabel.Name = "apiUrlLabel";
            // 
            // apiUrlTextBox
            // 
            resources.ApplyResources(this.apiUrlTextBox, "apiUrlTextBox");
            this.apiUrlTextBox.Name = "apiUrlTextBox";
            this.apiUrlTextBox.GotFocus += new System.EventHandler(this.apiUrlTextBox_GotFocus);
            this.apiUrlTextBox.LostFocus += new System.EventHandler(this.apiUrlTextBox_LostFocus);
            // 
            // storeLabel
            // 
            resources.ApplyResources(this.storeLabel, "storeLabel");
            this.storeLabel.Name = "storeLabel";
            // 
            // storeComboxBox
            // 
            resources.ApplyResources(this.storeComboxBox, "storeComboxBox");
            this.storeComboxBox.Name = "storeComboxBox";
            // 
            // refreshStoreListBtn
            // 
            resources.ApplyResources(this.refreshStoreListBtn, "refreshStoreListBtn");
            this.refreshStoreListBtn.Name = "refreshStoreListBtn";
            this.refreshStoreListBtn.Click += new System.EventHandler(this.refreshStoreListBtn_Click);
            // 
            // saveConfigurationBtn
            // 
            resources.ApplyResources(this.saveConfigurationBtn, "saveConfigurationBtn");
            this.saveConfigurationBtn.Name = "saveConfigurationBtn";
            this.saveConfigurationBtn.Click += new System.EventHandler(this.saveConfigurationBtn_Click);
            // 
            // refreshProductsBtn
            // 
            resources.ApplyResources(this.refreshProductsBtn, "refreshProductsBtn");
            this.refreshProductsBtn.Name = "refreshProductsBtn";
            this.refreshProductsBtn.Click += new System.EventHandler(this.refreshProductsBtn_Click);
            // 
            // gunAppTypeSelectList
            // 
            resources.ApplyResources(this.gunAppTypeSelectList, "gunAppTypeSelectList");
            this.gunAppTypeSelectList.Name = "gunAppTypeSelectList";
            this.gunAppTypeSelectList.SelectedIndexChanged += new System.EventHandler(this.gunAppTypeSelectList_SelectedIndexChanged);
            // 
            // gunAppTypeLabel
            // 
            resources.ApplyResources(this.gunAppTypeLabel, "gunAppTypeLabel");
            this.gunAppTypeLabel.Name = "gunAppTypeLabel";
            // 
            // batchMandatoryCheckbox
            // 
            resources.ApplyResources(this.batchMandatoryCheckbox, "batchMandatoryCheckbox");
            this.batchMandatoryCheckbox.Name = "batchMandatoryCheckbox";
            // 
            // UCConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.batchMandatoryCheckbox);
            this.Controls.Add(this.gunAppTypeLabel);
            this.Controls.Add(this.gunAppTypeSelectList);
            this.Controls.Add(this.refreshProductsBtn);
            this.Controls.Add(this.saveConfigurationBtn);
            this.Controls.Add(this.refreshStoreListBtn);
            this.Controls.Add(this.storeComboxBox);
            this.Controls.Add(this.apiUrlTextBox);
            this.Controls.Add(this.storeLabel);
            this.Controls.Add(this.apiUrlLabel);
            this.Name = "UCConfiguration";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label apiUrlLabel;
        private System.Windows.Forms.TextBox apiUrlTextBox;
        private System.Windows.Forms.Label storeLabel;
        private System.Windows.Forms.ComboBox storeComboxBox;
        private System.Windows.Forms.Button refreshStoreListBtn;
        private System.Windows.Forms.Button saveConfigurationBtn;
        private System.Windows.Forms.Button refreshProductsBtn;
        private System.Windows.Forms.ComboBox gunAppTypeSelectList;
        private System.Windows.Forms.Label gunAppTypeLabel;
        private System.Windows.Forms.CheckBox batchMandatoryCheckbox;
    }
}
