/*
 * Stock-movement menu: each button builds a scan screen for one movement type and hands it to the
 * LoadUC of the main form found two levels up the parent chain. The configuration singleton picks
 * the screen: ALNEVIA gets UCInventoryOther, others get UCInventory, and ZALMERO sends incoming
 * stock to the delivery screen. The store combo box gates the outgoing store transfer, because its
 * selection enables or disables that button, and the refresh button reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Drawing.Imaging;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Utils.UI;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    /// <summary>
    /// This class is an user control for the stock movement menu.
    /// </summary>
    public partial class UCStockMouvement : UserControl
    {
       

        public UCStockMouvement()
        {
            this.InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);

            // Fills the store combo box at construction, so the list is ready before a store is
            // picked; the refresh handler passes the same two true flags.
            IxtedexUITools.RefreshStoreComboBox(this.storeComboxBox, true, true);
            // Starts disabled until SelectedIndexChanged sees a real store, because the
            // out-transfer handler reads the selected store's id.
            this.transfertOutStoreBtn.Enabled = false;
            // In the ZALMERO variant the expiry and waste write-offs are hidden, so their handlers
            // can only be reached in other variants.
            if(IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ZALMERO)
            {
                transfertOutDLCBtn.Visible = false;
                transfertOutWasteBtn.Visible = false;
            }
              
        }
 

        /// <summary>
        /// Incoming stock: ALNEVIA uses the alternate inventory screen, ZALMERO opens the delivery
        /// screen instead, all others use the standard inventory screen. -1 means no target store.
        /// </summary>
        private void transferInBtn_Click(object sender, EventArgs e)
        {
            // The control must sit exactly two containers below the main form; otherwise the
            // as-cast gives null and calling LoadUC throws a NullReferenceException.
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ALNEVIA)
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventoryOther(ScanType.STOCK_MVT_IN_TRANSFER, -1, new List<int>(), null));
            else if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ZALMERO)
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new Ixtedex.Mobile.App.Modules.Delivery.UCDelivery());
            else
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventory(ScanType.STOCK_MVT_IN_TRANSFER, -1, new List<int>(), null));
        }
 

        /// <summary>
        /// Shop-window removal uses STOCK_MVT_OUT with no target store (-1) and an empty list;
        /// ZALMERO is not special-cased here, so it gets UCInventory.
        /// </summary>
        private void transfertOutShopWindowBtn_Click(object sender, EventArgs e)
        {
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ALNEVIA)
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventoryOther(ScanType.STOCK_MVT_OUT, -1, new List<int>(), null));
            else
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventory(ScanType.STOCK_MVT_OUT, -1, new List<int>(), null));
        }

        /// <summary>
        /// Follows the shop-window pattern, with STOCK_MVT_OUT_DLC as the scan type.
        /// </summary>
        private void transfertOutDLCBtn_Click(object sender, EventArgs e)
        {
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ALNEVIA)
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventoryOther(ScanType.STOCK_MVT_OUT_DLC, -1, new List<int>(), null));
            else
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventory(ScanType.STOCK_MVT_OUT_DLC, -1, new List<int>(), null));
        }

        /// <summary>
        /// Identical to the expiry handler apart from STOCK_MVT_OUT_WASTE.
        /// </summary>
        private void transfertOutWasteBtn_Click(object sender, EventArgs e)
        {
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ALNEVIA)
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventoryOther(ScanType.STOCK_MVT_OUT_WASTE, -1, new List<int>(), null));
            else
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventory(ScanType.STOCK_MVT_OUT_WASTE, -1, new List<int>(), null));
        }

        /// <summary>
        /// Relies on the button being enabled only for a selected Store; with no Store selected the
        /// cast gives null and reading IxtedexId throws.
        /// </summary>
        private void transfertOutStoreBtn_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, passes the selected store's IxtedexId as the target
            // instead of -1.
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ALNEVIA)
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventoryOther(ScanType.STOCK_MVT_OUT_TRANSFER, (storeComboxBox.SelectedItem as Store).IxtedexId, new List<int>(), null));
            else
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventory(ScanType.STOCK_MVT_OUT_TRANSFER, (storeComboxBox.SelectedItem as Store).IxtedexId, new List<int>(), null));
        }

        private void storeComboxBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Store store = storeComboxBox.SelectedItem as Store;
            // A null item or a store with Id -1 counts as no selection and leaves the button
            // disabled; any other store enables it.
            if (store != null && store.Id != -1)
            {
                this.transfertOutStoreBtn.Enabled = true;
            }
            else
            {
                this.transfertOutStoreBtn.Enabled = false;
            }

        }

        private void refreshStoreListBtn_Click(object sender, EventArgs e)
        {
            // Reloads the combo box through the API handler with the same two true flags the
            // constructor uses; the transfer button changes only if the reload raises
            // SelectedIndexChanged.
            APIRequestHandler.RefreshStoreList(storeComboxBox, null, true, true);

        }
    }
}
