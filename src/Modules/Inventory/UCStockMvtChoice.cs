/*
 * Menu control whose three buttons each load a new module into the main form: UCStockMouvement,
 * UCStockMvtIxtedexGUN or UCDeliveryToStoreChoice. Every click builds a fresh control, so no state
 * carries over from an earlier visit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Modules.Delivery;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    /// <summary>
    /// Stock menu of the BELNENOR mode: stock movements, change of location and deliveries to the
    /// store.
    /// </summary>
    public class UCStockMvtChoice : UserControl
    {
        private Label titleLabel;
        private Button stockMvtBtn;
        private Button changeLocationBtn;
        private Button deliveriesToStoreBtn;

        public UCStockMvtChoice()
        {
            InitializeComponent();
            BackColor = Color.FromArgb(247, 250, 251);
        }

        /// <summary>
        /// The cast needs this control to sit in a container directly inside
        /// IxtedexMobileAppMainForm; anywhere else it throws, and the other two handlers rely on
        /// the same layout.
        /// </summary>
        private void stockMvtBtn_Click(object sender, EventArgs e)
        {
            ((IxtedexMobileAppMainForm)Parent.Parent).LoadUC(new UCStockMouvement());
        }

        private void changeLocationBtn_Click(object sender, EventArgs e)
        {
            ((IxtedexMobileAppMainForm)Parent.Parent).LoadUC(new UCStockMvtIxtedexGUN());
        }

        private void deliveriesToStoreBtn_Click(object sender, EventArgs e)
        {
            ((IxtedexMobileAppMainForm)Parent.Parent).LoadUC(new UCDeliveryToStoreChoice());
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockMvtChoice));
            this.titleLabel = new Label();
            this.stockMvtBtn = new Button();
            this.changeLocationBtn = new Button();
            this.deliveriesToStoreBtn = new Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // stockMvtBtn
            // 
            resources.ApplyResources(this.stockMvtBtn, "stockMvtBtn");
            this.stockMvtBtn.Name = "stockMvtBtn";
            this.stockMvtBtn.Click += new EventHandler(this.stockMvtBtn_Click);
            // 
            // changeLocationBtn
            // 
            resources.ApplyResources(this.changeLocationBtn, "changeLocationBtn");
            this.changeLocationBtn.Name = "changeLocationBtn";
            this.changeLocationBtn.Click += new EventHandler(this.changeLocationBtn_Click);
            // 
            // deliveriesToStoreBtn
            // 
            resources.ApplyResources(this.deliveriesToStoreBtn, "deliveriesToStoreBtn");
            this.deliveriesToStoreBtn.Name = "deliveriesToStoreBtn";
            this.deliveriesToStoreBtn.Click += new EventHandler(this.deliveriesToStoreBtn_Click);
            // 
            // UCStockMvtChoice
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.deliveriesToStoreBtn);
            this.Controls.Add(this.changeLocationBtn);
            this.Controls.Add(this.stockMvtBtn);
            this.Controls.Add(this.titleLabel);
            this.Name = "UCStockMvtChoice";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
