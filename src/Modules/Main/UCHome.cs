/*
 * Home menu control whose buttons open a screen chosen by the configured GUNAppConfiguration. Each
 * screen is handed to LoadUC on the control's grandparent, which is cast to
 * IxtedexMobileAppMainForm. HandleBtn runs from the constructor and is public so it can be run
 * again. It enables the work buttons only when the configuration is OK, then resets and re-applies
 * the texts and visibility that depend on the configuration. The refresh button calls
 * APIRequestHandler directly and does not leave the screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Modules.Main
{
    public partial class UCHome : UserControl
    {
        public UCHome()
        {
            // InitializeComponent must run before HandleBtn, because HandleBtn sets properties on
            // the buttons it creates.
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            HandleBtn();
        }
        
        /// <summary>
        /// VAUBAN loads UCInventoryOther, NATURA loads UCInventoryFull, and every other
        /// configuration loads UCInventory. Like every handler here, this needs the control to sit
        /// two levels below an IxtedexMobileAppMainForm, or the cast throws.
        /// </summary>
        private void inventoryBtn_Click(object sender, EventArgs e)
        {
            //Inventaire SANS saisie de stock
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.VAUBAN)
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Inventory.UCInventoryOther());
                
            }
            else if(IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.NATURA)
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Inventory.UCInventoryFull());
            }
            else
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Inventory.UCInventory());
            }

        }
        /// <summary>
        /// NATURA goes through a choice screen first, and any other configuration goes straight to
        /// UCStockMouvement.
        /// </summary>
        private void stockBtn_Click(object sender, EventArgs e)
        {
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.NATURA)
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Inventory.UCStockMvtChoice());
            }
            else
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Inventory.UCStockMouvement());
            }
        }

        /// <summary>
        /// NATURA opens a supplier choice screen first, and any other configuration opens
        /// UCDelivery directly.
        /// </summary>
        private void deliveryBtn_Click(object sender, EventArgs e)
        {
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.NATURA)
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Delivery.UCDeliverySupplierChoice());
            }
            else
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Delivery.UCDelivery());
            }
        }

        /// <summary>
        /// HandleBtn never disables settingBtn, so the configuration screen can still be reached
        /// while IsConfigurationOK is false.
        /// </summary>
        private void settingBtn_Click(object sender, EventArgs e)
        {
            ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Admin.UCConfiguration());
        }

        private void inventoryOthersBtn_Click(object sender, EventArgs e)
        {
            ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Inventory.UCInventoryOther());
        }

        public void HandleBtn()
        {
            //Enable buttons depending on whether the configuration is set
            if (!IxtedexMobileAppConfiguration.Instance.IsConfigurationOK)
            {
                // Only these four buttons depend on IsConfigurationOK; settingBtn and
                // handleDeliveryOutBtn keep their enabled state.
                inventoryBtn.Enabled = false;
                stockBtn.Enabled = false;
                deliveryBtn.Enabled = false;
                productListRefreshBtn.Enabled = false;
            }
            else
            {
                inventoryBtn.Enabled = true;
                stockBtn.Enabled = true;
                deliveryBtn.Enabled = true;
                productListRefreshBtn.Enabled = true;
            }

            // Back to the designer's texts with the extra button hidden; then only NATURA and PALLET
            // show the extra button. NATURA also renames the delivery button, and PALLET uses the
            // extra button for waste management.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCHome));
            // The texts are reloaded from the designer resources so that a repeated call after a
            // configuration change drops the renaming done earlier. Without this, a NATURA label
            // on deliveryBtn would stay after a switch to another configuration.
            deliveryBtn.Text = resources.GetString("deliveryBtn.Text");
            handleDeliveryOutBtn.Text = resources.GetString("handleDeliveryOutBtn.Text");
            handleDeliveryOutBtn.Visible = false;
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.NATURA)
            {
                deliveryBtn.Text = IxtedexResources.SupplierDeliveryMgt; //On change le naming
                handleDeliveryOutBtn.Visible = true;
            }
            else if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.PALLET)
            {
                handleDeliveryOutBtn.Visible = true;
                handleDeliveryOutBtn.Text = IxtedexResources.WasteManagement;
            }

            //Refresh Ref
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration != GUNAppConfigurationType.PALLET)
            {
                // Visibility is set apart from the Enabled state above, so under PALLET the button
                // is hidden even when the configuration is OK.
                productListRefreshBtn.Visible = true;
            }
            else
            {
                productListRefreshBtn.Visible = false;
            }
        }


        private void productListRefreshBtn_Click(object sender, EventArgs e)
        {
            // Starts the product list refresh in place, with a null argument, and the home screen
            // stays loaded.
            APIRequestHandler.RefreshProductList(null);
        }

        private void handleDeliveryOutBtn_Click(object sender, EventArgs e)
        {
            // handleDeliveryOutBtn is visible only under NATURA or PALLET, so the else branch
            // serves NATURA and opens the voucher choice screen.
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.PALLET)
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Inventory.UCInventory(ScanType.STOCK_MVT_OUT_WASTE_SCRAPS, -1, new List<int>(), null));
            }
            else
            {
                ((IxtedexMobileAppMainForm)this.Parent.Parent).LoadUC(new Ixtedex.Mobile.App.Modules.Delivery.UCVoucherChoice());
            }
        }
    }
}
