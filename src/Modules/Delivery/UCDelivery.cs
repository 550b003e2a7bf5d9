/*
 * Lists the delivery vouchers of the current store in a checkable list and lets the user act on
 * the ticked ones. At start the list comes from the local voucher store. The refresh button
 * replaces that store with the result of an API query filtered by the search text, then redraws
 * the list. Each row keeps its VoucherAPI in Tag, which the manage button reads back to open a
 * dialog and then either load an inventory screen or send a scan request. The two list events keep
 * the manage button enabled only while at least one row is ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Modules.Inventory;

namespace Ixtedex.Mobile.App.Modules.Delivery
{
    public partial class UCDelivery : UserControl
    {
        public UCDelivery()
        {
            InitializeComponent();

            // Set background color
            BackColor = System.Drawing.Color.FromArgb(247, 250, 251);

            // Always disabled at beginning
            manageDeliveryBtn.Enabled = false;

            // Only locally stored vouchers are read here, so the list shows whatever the last
            // refresh saved, sorted by Label.
            List<VoucherAPI> internalDeliveries = VoucherAPIDAO.Instance.GetAllByStore(IxtedexMobileAppConfiguration.Instance.CurrentStoreId).OrderBy(c => c.Label).ToList();
            RefreshInternalDeliveryListView(internalDeliveries);
        }
        private void refreshDeliveryListBtn_Click(object sender, EventArgs e)
        {
            // The local store is cleared before the request so that the saved set holds only the
            // result of this query. An empty search box sends an empty search string.
            IxtedexUITools.ShowLoadingForm();

            // Active deliveries deletion
            VoucherAPIDAO.Instance.DeleteAll("");

            // Label research
            string search = "";
            if (!string.IsNullOrEmpty(searchDeliveryTextBox.Text))
            {
                search = searchDeliveryTextBox.Text;
            }

            // Active deliveries request
            List<VoucherAPI> internalDeliveries = APIVoucherAPIDAO.Instance.GetAll(IxtedexMobileAppConfiguration.Instance.CurrentStoreId, search).OrderBy(c => c.Label).ToList();

            // Save in DB
            if (internalDeliveries != null)
                VoucherAPIDAO.Instance.BulkInsert(internalDeliveries);

            // Set list view content
            RefreshInternalDeliveryListView(internalDeliveries);
            IxtedexUITools.HideLoadingForm();
        }
        private void RefreshInternalDeliveryListView(List<VoucherAPI> internalDeliveries)
        {
            deliveryListView.Items.Clear();

            foreach (VoucherAPI delivery in internalDeliveries)
            {
                // The first cell is left empty because the first column only carries the checkbox;
                // the label goes in the second column.
                ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { "", delivery.Label });
                // Tag keeps the voucher so that manageDeliveryBtn_Click can recover it from the
                // checked rows without another lookup.
                item.Tag = delivery;
                deliveryListView.Items.Add(item);
            }
        }

        private void manageDeliveryBtn_Click(object sender, EventArgs e)
        {
            List<VoucherAPI> deliveries = new List<VoucherAPI>();
            foreach (ListViewItem deliveryItem in deliveryListView.Items)
            {
                if (deliveryItem.Checked)
                    deliveries.Add((VoucherAPI)deliveryItem.Tag);
            }

            // With no ticked row nothing happens.
            if (deliveries.Count > 0)
            {
                DeliveryNumberInputForm deliveryNumberInputForm = new DeliveryNumberInputForm(deliveries);
                DialogResult result = deliveryNumberInputForm.ShowDialog();

                // The dialog result picks the path: Cancel leaves the screen as it is, Yes swaps
                // in an inventory screen through the main form found as the control's grandparent,
                // and OK sends the scan at once.
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    // Under the ALNEVIA configuration the other inventory screen is loaded; both
                    // receive the follow-up numbers of the ticked deliveries.
                    if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ALNEVIA)
                    {
                        (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventoryOther(ScanType.DELIVERY, followUpUnit: deliveries.Select(c => c.FollowUpNumber).ToList()));
                    }
                    else
                    {
                        (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventory(ScanType.DELIVERY, followUpUnit: deliveries.Select(c => c.FollowUpNumber).ToList()));
                    }
                }
                else if(result == DialogResult.OK)
                {
                    // The OK path sends every ticked follow-up number together with the current
                    // store and marks the number of items as correct.
                    ScanIxtedexAPIRequest request = new ScanIxtedexAPIRequest()
                    {
                        DeliveryFollowUpNumbers = deliveries.Select(c => c.FollowUpNumber).ToList(),
                        NumberOfItemsOK = true,
                        FromStoreId = IxtedexMobileAppConfiguration.Instance.CurrentStoreId
                    };
                    APIRequestHandler.HandleSendScan(request, new List<ScanType>(), this);
                }
            }
        }

        /// <summary>
        /// ItemCheck is raised before the item's Checked value changes, so row e.Index still shows
        /// its old state. The new state is therefore taken from e.NewValue, and that row is skipped
        /// in the loop. For example, with rows 0 and 2 ticked, unticking row 2 finds row 0, so the
        /// button stays enabled. Unticking the only ticked row disables it.
        /// </summary>
        private void deliveryListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            bool enableBtn = false;
            if (e.NewValue == CheckState.Checked)
            {
                enableBtn = true;
            }
            else
            {
                foreach (ListViewItem deliveryItem in deliveryListView.Items)
                {
                    if (deliveryItem.Checked && deliveryItem.Index != e.Index)
                    {
                        enableBtn = true;
                        break;
                    }
                }
            }

            if (enableBtn)
            {
                manageDeliveryBtn.Enabled = true;
            }
            else
            {
                manageDeliveryBtn.Enabled = false;
            }
        }

        private void deliveryListView_ItemActivate(object sender, EventArgs e)
        {
            // With OneClick activation, a click toggles the first selected row. Setting Checked
            // also raises ItemCheck, and the loop below then recomputes the button from the
            // updated states.
            int selectedCurrentSourceIndex = deliveryListView.SelectedIndices[0];
            deliveryListView.Items[selectedCurrentSourceIndex].Checked = !deliveryListView.Items[selectedCurrentSourceIndex].Checked;

            bool enable = false;
            foreach (ListViewItem listItem in deliveryListView.Items)
            {
                if (listItem.Checked)
                {
                    enable = true;
                    break;
                }
            }

            if (enable)
            {
                manageDeliveryBtn.Enabled = true;
            }
            else
            {
                manageDeliveryBtn.Enabled = false;
            }
        }
    }
}
