/*
 * Abstract base for the barcode scan screens, keeping one in-progress list of scanned items for
 * its ScanType in memory (_scanItems) and in ScanItemInProgressDAO. LoadInventoryUC sets the
 * title, offers to resume or discard items already stored for this type, and then has the subclass
 * draw the grid. Scans come in through the text box (Enter key or button) to HandleScan, which
 * hands the text to the subclass's HandleScanDo. Submit reads the stored items back from the DAO
 * and sends them through APIRequestHandler. Remove and reset change the DAO, _scanItems and the
 * grid together, and clear the inventory in-progress flags once nothing is left.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    public abstract class UCInventoryBase : UserControl
    {
        protected TextBox barCodeScanTextBox;
        protected Label inventoryTitleLabel;
        protected Button submitScan;
        protected Button resetScanBtn;
        protected Button resetBarCodeBtn;
        protected Button enterBarCodeBtn;
        protected DataGrid scannedItemsGridView;
        protected Button removeScanItemBtn;
        protected Label statusLabel;

        protected DataTable ScannedItemsDataTable { get; set; }
        protected DataGridTableStyle DataGridStyle { get; set; }
        protected string CurrentBarcodeQueueInTreatment { get; set;}
        protected int ToStoreId { get; set; }
        protected List<int> DeliveryFollowUpNumbers { get; set; }

        protected List<ScanItemInProgress> _scanItems;
         protected List<ScanItemInProgress> _firstStepItems;

        protected int PreviousSelectedRowIndex { get; set; }

        protected List<String> BarCodeTextQueue { get; set; }

        public ScanType ScanType { get; set; }

        /// <summary>
        /// Subclasses rebuild the grid from _scanItems here; load and reset call it after the list
        /// changes.
        /// </summary>
        protected abstract void HandleDataGrid();

        protected void submitScan_Click(object sender, EventArgs e)
        {
            // STOCK_MVT_IN_TRANSFER is only a first step: submit sends nothing and opens the
            // transfer-out screen, passing on the items scanned so far. The VAUBAN configuration
            // uses UCInventoryOther for that screen instead of UCInventory.
            if (this.ScanType == ScanType.STOCK_MVT_IN_TRANSFER)
            {
                if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.VAUBAN)
                {
                    (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventoryOther(ScanType.STOCK_MVT_IN_TRANSFER_OUT, -1, new List<int>(), _scanItems));
                    return;
                }
                (this.Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new UCInventory(ScanType.STOCK_MVT_IN_TRANSFER_OUT, -1, new List<int>(), _scanItems));
                return;
            }
            List<ScanType> scanTypes = new List<ScanType>();
            scanTypes.Add(ScanType);
            // Transfer-out also collects items stored under STOCK_MVT_IN_TRANSFER, so first-step
            // items go out in the same request; for example, 3 first-step items and 2 out items
            // send 5.
            if (ScanType == ScanType.STOCK_MVT_IN_TRANSFER_OUT)
            {
                scanTypes = new List<ScanType>();
                scanTypes.Add(ScanType);
                scanTypes.Add(ScanType.STOCK_MVT_IN_TRANSFER);
            }

            // Items come from the DAO, not from _scanItems, so only what was stored is sent.
            List<ScanItemInProgress> scanItems = ScanItemInProgressDAO.Instance.GetAllByScanTypes(scanTypes);
            if (!scanItems.Any())
            {
                this.statusLabel.Text = IxtedexResources.ScanInProgressNothingToSend;
                return;
            }

            DialogResult dr;
            bool asTempSubmit = false;
            if (ScanType == ScanType.INVENTORY)
            {
                int countInStore = APIRequestHandler.GetInventoryCountInStore(IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
                // A count of -1 stops here with an error, before any dialog is shown.
                if (countInStore == -1)
                {
                    this.statusLabel.Text = IxtedexResources.Error;
                    return;
                }
                this.statusLabel.Text = "";
                String message = string.Format(IxtedexResources.AreYouSureSubmitInventory, scanItems.Count, countInStore);
                InventorySubmitDialogForm inventorySubmitDialog = new InventorySubmitDialogForm(message);
                dr = inventorySubmitDialog.ShowDialog();
                // In the inventory dialogs, No does not cancel. It marks the send as temporary and
                // turns dr into Yes so the request below still goes out. Any other result sends
                // nothing.
                if (dr == DialogResult.No)
                {
                    asTempSubmit = true;
                    dr = DialogResult.Yes;
                }
            } else if (ScanType == ScanType.INVENTORY_OTHERS) {
                String message = string.Format(IxtedexResources.AreYouSureSubmitInventoryOthers, scanItems.Count);
                InventorySubmitDialogForm inventorySubmitDialog = new InventorySubmitDialogForm(message);
                dr = inventorySubmitDialog.ShowDialog();
                if (dr == DialogResult.No)
                {
                    asTempSubmit = true;
                    dr = DialogResult.Yes;
                }
            }
            else
            {
                String message = string.Format(IxtedexResources.AreYouSureSubmit, scanItems.Count);
                // For other scan types this is a plain Yes/No, and No cancels the send.
                dr = MessageBox.Show(message, IxtedexResources.AreYouSureTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }

            if (dr == DialogResult.Yes)
            {
                ScanIxtedexAPIRequest scanIxtedexAPIRequest = new ScanIxtedexAPIRequest()
                {
                    FromStoreId = IxtedexMobileAppConfiguration.Instance.CurrentStoreId,
                    ScannedItems = scanItems,
                    ToStoreId = ToStoreId,
                    NumberOfItemsOK = false,
                    DeliveryFollowUpNumbers = DeliveryFollowUpNumbers,
                    IsTemporarySubmission = asTempSubmit,
                };
                // The scan types go along with the request as well as the items.
                APIRequestHandler.HandleSendScan(scanIxtedexAPIRequest, scanTypes, this);
            }
            this.barCodeScanTextBox.Focus();
        }

        /// <summary>
        /// Subclasses call this once ScanType and the controls are set. It starts with an empty
        /// queue and list and only fills the list if the user chooses to resume.
        /// </summary>
        protected void LoadInventoryUC()
        {
            this.BackColor = Color.FromArgb(247, 250, 251);
            BarCodeTextQueue = new List<string>();
            _scanItems = new List<ScanItemInProgress>();
            // Scan types not listed here keep the title label's existing text. Only
            // STOCK_MVT_IN_TRANSFER relabels the submit button as Next, matching its navigate-only
            // submit.
            switch (ScanType)
            {
                case ScanType.INVENTORY:
                case ScanType.INVENTORY_OTHERS:
                    inventoryTitleLabel.Text = IxtedexResources.Inventory;
                    break;

                case ScanType.DELIVERY:
                    inventoryTitleLabel.Text = IxtedexResources.MvtDeliveryTitle;
                    break;

                case ScanType.STOCK_MVT_IN_TRANSFER:
                    inventoryTitleLabel.Text = IxtedexResources.StockMvtInTransfer;
                    submitScan.Text = IxtedexResources.Next;
                    break;

                case ScanType.STOCK_MVT_IN_TRANSFER_OUT:
                    inventoryTitleLabel.Text = IxtedexResources.StockMvtInTransferOut;
                    break;

                case ScanType.STOCK_MVT_OUT:
                    inventoryTitleLabel.Text = IxtedexResources.StockMvtOut;
                    break;

                case ScanType.STOCK_MVT_OUT_DLC:
                    inventoryTitleLabel.Text = IxtedexResources.StockMvtOutExpired;
                    break;

                case ScanType.STOCK_MVT_OUT_TRANSFER:
                    inventoryTitleLabel.Text = IxtedexResources.StockMvtOutTransfer;
                    break;

                case ScanType.STOCK_MVT_OUT_WASTE:
                    inventoryTitleLabel.Text = IxtedexResources.StockMvtOutWaste;
                    break;

                case ScanType.STOCK_MVT_OUT_WASTE_SCRAPS:
                    inventoryTitleLabel.Text = IxtedexResources.WasteManagement;
                    break;
            }

            // Only the current type is checked here, whereas submit for transfer-out also picks up
            // STOCK_MVT_IN_TRANSFER items.
            List<ScanType> scanTypes = new List<ScanType>();
            scanTypes.Add(ScanType);
            List<ScanItemInProgress> scanItemsInDAO = ScanItemInProgressDAO.Instance.GetAllByScanTypes(scanTypes);

            if (scanItemsInDAO.Any())
            {
                // The earliest and latest scan times, with the item count, tell the user how old
                // the stored scan is.
                DateTime minDate = (from c in scanItemsInDAO
                                    select c.DateScan).Min();

                DateTime maxDate = (from c in scanItemsInDAO
                                    select c.DateScan).Max();

                string proceed = string.Format(IxtedexResources.ScanInProgress,
                    minDate.ToDateTimeFriendlyString(),
                    maxDate.ToDateTimeFriendlyString(),
                    scanItemsInDAO.Count);

                DialogResult dr = MessageBox.Show(proceed, IxtedexResources.ScanInProgressTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                // Yes reuses the stored list as the working list. No deletes this type's stored
                // items and clears the matching inventory in-progress flag, leaving the list
                // empty.
                if (dr == DialogResult.Yes)
                {
                    _scanItems = scanItemsInDAO;
                }
                else
                {
                    ScanItemInProgressDAO.Instance.DeleteAllByScanType(new List<ScanType>() { ScanType });
                    if (ScanType == ScanType.INVENTORY && IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress)
                    {
                        IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = false;
                    }
                    if (ScanType == ScanType.INVENTORY_OTHERS && IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers)
                    {
                        IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers = false;
                    }
                }
            }

            // Runs after _scanItems is settled so the grid shows the resumed or empty list. The
            // grid needs its window before a current row can be set on the resumed list.
            CreateControl();
            HandleDataGrid();

            this.barCodeScanTextBox.Focus();
        }

        /// <summary>
        /// Asks before wiping anything. On Yes it deletes the stored items of this type, empties
        /// the list, redraws the grid and clears the matching in-progress flag.
        /// </summary>
        protected void resetScanBtn_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(IxtedexResources.AreYouSureReset, IxtedexResources.AreYouSureTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Yes)
            {
                ScanItemInProgressDAO.Instance.DeleteAllByScanType(new List<ScanType>() { ScanType });
                _scanItems.Clear();
                HandleDataGrid();
                if (ScanType == ScanType.INVENTORY && IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress)
                {
                    IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = false;
                }
                if (ScanType == ScanType.INVENTORY_OTHERS && IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers)
                {
                    IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers = false;
                }
            }
            this.barCodeScanTextBox.Focus();
        }

        /// <summary>
        /// Subclasses process one scanned barcode here.
        /// </summary>
        protected abstract void HandleScanDo(string barCode);

        protected void HandleScan()
        {
            // Empty input is ignored. The box is cleared only after HandleScanDo returns, so the
            // next scan starts from an empty field.
            if (!string.IsNullOrEmpty(this.barCodeScanTextBox.Text))
            {
                HandleScanDo(this.barCodeScanTextBox.Text);
                this.barCodeScanTextBox.Text = "";
                this.barCodeScanTextBox.Focus();
            }
        }

        protected void enterBarCodeBtn_Click(object sender, EventArgs e)
        {
            HandleScan();
        }

        protected void resetBarCodeBtn_Click(object sender, EventArgs e)
        {
            this.barCodeScanTextBox.Text = "";
            this.barCodeScanTextBox.Focus();
        }

        protected void barCodeScanTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key char 13 is carriage return, sent by the Enter key, so pressing Enter submits the
            // typed or scanned code.
            if (e.KeyChar == 13)
            {
                HandleScan();
            }
        }

        protected void removeScanItemBtn_Click(object sender, EventArgs e)
        {
            // The grid's current row is used as an index into _scanItems, ScannedItemsDataTable
            // and the stored items, so all three must be kept in the same order.
            int selectedRowIndex = this.scannedItemsGridView.CurrentCell.RowNumber;

            int nbrows = ScannedItemsDataTable.Rows.Count;
            // A current row at or past the table's row count means there is no row to remove.
            if (selectedRowIndex < nbrows)
            {
                ScanItemInProgress scanItemInProgress = _scanItems[selectedRowIndex];

                // The same index is removed from the DAO (by Id), from the list and from the
                // table, in that order, keeping them aligned.
                ScanItemInProgressDAO.Instance.Delete(scanItemInProgress.Id);
                _scanItems.RemoveAt(selectedRowIndex);
                ScannedItemsDataTable.Rows.RemoveAt(selectedRowIndex);
                // Selection moves to the row that took the removed row's place, or back one if the
                // last row went. With 3 rows, removing index 2 leaves 2 rows and selects index 1.
                // Removing the only row gives -1, so nothing is selected.
                if (selectedRowIndex >= ScannedItemsDataTable.Rows.Count)
                {
                    selectedRowIndex--;
                }
                if (selectedRowIndex >= 0)
                {
                    scannedItemsGridView.Select(selectedRowIndex);
                }
                this.statusLabel.Text = string.Format(IxtedexResources.ScanInProgressNumberOfItems, _scanItems.Count);
            }
            else
            {
                this.statusLabel.Text = IxtedexResources.ScanNothingToRemove + "\r\n" + string.Format(IxtedexResources.ScanInProgressNumberOfItems, _scanItems.Count);
            }
            // These checks also run after the nothing-to-remove branch, so an empty list always
            // clears the matching in-progress flag.
            if (this._scanItems.Count == 0 && this.ScanType == ScanType.INVENTORY && IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress)
            {
                IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = false;
            }
            if (this._scanItems.Count == 0 && this.ScanType == ScanType.INVENTORY_OTHERS && IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers)
            {
                IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers = false;
            }
            this.barCodeScanTextBox.Focus();
        }
    }
}
