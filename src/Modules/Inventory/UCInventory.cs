/*
 * Scanning screen that keeps accepted bar codes in an in-memory list, the database and a
 * one-column grid. Raw scans are queued by SetScan, and TimerHandleQueueScan passes them one at a
 * time to HandleScanDo, which normalizes them, drops duplicates and wrong lengths, and hands the
 * rest to InnerHandleScan. Waste scrap scans first need a reason from a dialog, and that reason is
 * then reused for later scans.
 */
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.API.DAO;
using Ixtedex.Mobile.App.Model.API;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils;
using System.Linq.Expressions;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Modules.Scan;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    public partial class UCInventory : UCInventoryBase
    {
        public UCInventory() : base()
        {
            InitializeComponent();
            this.ScanType = ScanType.INVENTORY;
            LoadInventoryUC();

        }

        
        /// <summary>
        /// Keeps the last waste reason dialog after it closes, so its ReturnReasonId can be reused
        /// by HandleScanDo.
        /// </summary>
        private WasteScanItemDetail WasteScanItemDetail { get; set; }

        /// <summary>
        /// Fields are assigned after InitializeComponent and before LoadInventoryUC. HandleScanDo
        /// skips any bar code found in firstStepItems.
        /// </summary>
        public UCInventory(ScanType scanType, int toStoreId = -1, List<int> followUpUnit = null, List<ScanItemInProgress> firstStepItems = null)
            : base()
        {
            InitializeComponent();
            this.ScanType = scanType;
            this.ToStoreId = toStoreId;
            

            _firstStepItems = firstStepItems;
            this.DeliveryFollowUpNumbers = followUpUnit;
            LoadInventoryUC();
        }

        /// <summary>
        /// This method handle the ScannedItemsDataTable to display it in the DataGrid object
        /// </summary>
        protected override void HandleDataGrid()
        {
            //Affichage des entêtes de colonnes de la grille de scan
            if (ScannedItemsDataTable == null)
            {
                // The table name must match the MappingName set in scannedItemsGridView_Resize, or
                // the grid style is not applied.
                ScannedItemsDataTable = new DataTable("ScannedItems");
                DataColumn barcodeColumn = new DataColumn(IxtedexResources.BarCode);
                ScannedItemsDataTable.Columns.Add(barcodeColumn);
            }

            // The table is reused, so rows are rebuilt from _scanItems on each call instead of
            // appended.
            ScannedItemsDataTable.Rows.Clear();

            foreach (ScanItemInProgress scan in _scanItems)
            {

                DataRow row = ScannedItemsDataTable.NewRow();
                row[IxtedexResources.BarCode] = scan.BarCode;


                ScannedItemsDataTable.Rows.Add(row);
            }

            scannedItemsGridView.DataSource = ScannedItemsDataTable;

            // The cursor goes to the last row: with 3 items, row index 2 is selected. An empty
            // list leaves the selection alone.
            if (_scanItems.Count > 0)
            {
                scannedItemsGridView.CurrentRowIndex = ScannedItemsDataTable.Rows.Count - 1;
                scannedItemsGridView.Select(scannedItemsGridView.CurrentRowIndex);
            }

            statusLabel.Text = String.Format(IxtedexResources.ScanInProgressNumberOfItems, _scanItems.Count);
        }

        /// <summary>
        /// This method checks a scanned bar code and records it
        /// </summary>
        /// <param name="barCode"></param>
        protected override void HandleScanDo(String barCode)
        {
            // Line breaks are stripped and each '>' becomes '0' before the duplicate and length
            // checks, so both checks see the normalized code.
            barCode = barCode.Replace("\r\n", "").Replace("\n", "").Replace(">", "0");
            // A code already in this session or in the first-step items is dropped without a
            // message.
            if (_scanItems.Any(c => c.BarCode == barCode) ||
                _firstStepItems != null && _firstStepItems.Any(c => c.BarCode == barCode))
            {
                return;
            }
            // Only 39 or 11 characters are accepted. Other lengths warn only under the Ixtedex
            // configuration and are otherwise ignored.
            if (barCode.Length == 39 || barCode.Length == 11)
            {
                ScanItemInProgress scan = new ScanItemInProgress()
                {
                    BarCode = barCode,
                    DateScan = DateTime.Now,
                    ScanType = (int)this.ScanType
                };

                // The dialog opens for the first waste scrap scan, and again after a cancel, since
                // ReturnReasonId is then still 0. Later scans copy the reason already chosen.
                if (ScanType == ScanType.STOCK_MVT_OUT_WASTE_SCRAPS)
                {
                    if (WasteScanItemDetail == null || WasteScanItemDetail.ReturnReasonId <= 0)
                    {
                        WasteScanItemDetail = new WasteScanItemDetail(scan);
                        // ShowDialog blocks until the dialog closes.
                        // WasteScanItemDetail_CustomFormClosed then records or drops the scan, and
                        // the return keeps the InnerHandleScan call below from recording it a
                        // second time.
                        WasteScanItemDetail.ShowDialog();

                        WasteScanItemDetail_CustomFormClosed();
                        return;
                    }
                    else
                    {
                        scan.ReasonForReturnId = WasteScanItemDetail.ReturnReasonId;
                    }
                }

                //Enregistrer le scan en base
                InnerHandleScan(scan);
            }
            else if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ZALMERO)
            {
                MessageBox.Show(IxtedexResources.InvalidBarcode, IxtedexResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Saves the scan through the DAO first, then adds it to _scanItems and appends one grid
        /// row. ScannedItemsDataTable must already exist here.
        /// </summary>
        private void InnerHandleScan(ScanItemInProgress scan)
        {
            //Enregistrer le scan en base
            ScanItemInProgressDAO.Instance.Insert(scan);

            _scanItems.Add(scan);
            //Ajouter l'article dans le tableau qui va afficher les articles scannés
            DataRow row = ScannedItemsDataTable.NewRow();
            row[IxtedexResources.BarCode] = scan.BarCode;
            ScannedItemsDataTable.Rows.Add(row);

            int index = ScannedItemsDataTable.Rows.Count - 1;

            // Any exception from UnSelect is ignored, so the new row is still selected.
            if (PreviousSelectedRowIndex >= 0)
            {
                try
                {
                    scannedItemsGridView.UnSelect(PreviousSelectedRowIndex);
                }
                catch { }
            }
            PreviousSelectedRowIndex = index;

            scannedItemsGridView.CurrentRowIndex = index;
            scannedItemsGridView.Select(scannedItemsGridView.CurrentRowIndex);

            statusLabel.Text = String.Format(IxtedexResources.ScanInProgressNumberOfItems, _scanItems.Count);

            // The first inventory scan sets the global in-progress flag, and this method does not
            // clear it.
            if (ScanType == ScanType.INVENTORY && !IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress)
            {
                IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = true;
            }
        }

        /// <summary>
        /// Builds the grid style once, on the first resize. After that it keeps the bar code column
        /// as wide as the grid minus 35: a 240-pixel grid gives a 205-pixel column.
        /// </summary>
        private void scannedItemsGridView_Resize(object sender, EventArgs e)
        {
            if (DataGridStyle == null)
            {
                DataGridStyle = new DataGridTableStyle();
                DataGridStyle.MappingName = "ScannedItems";

                DataGridTextBoxColumn textCol = new DataGridTextBoxColumn();
                textCol.MappingName = IxtedexResources.BarCode;
                textCol.HeaderText = "Bar code";
                DataGridStyle.GridColumnStyles.Add(textCol);
                scannedItemsGridView.TableStyles.Add(DataGridStyle);
            }

            DataGridStyle.GridColumnStyles[IxtedexResources.BarCode].Width = scannedItemsGridView.Width - 35;
        }      
        public void SetScan(string lecodescane)
        {
            BarCodeTextQueue.Add(lecodescane);
        }

        /// <summary>
        /// Handles at most one queued code per call, and none while another is being handled. The
        /// finally block removes the code and clears the marker even if HandleScanDo throws, so a
        /// failing code is not retried.
        /// </summary>
        public void TimerHandleQueueScan()
        {
            if (string.IsNullOrEmpty(CurrentBarcodeQueueInTreatment) && BarCodeTextQueue.Count > 0)
            {
                CurrentBarcodeQueueInTreatment = BarCodeTextQueue.First();
                try
                {
                    this.HandleScanDo(CurrentBarcodeQueueInTreatment);
                }
                finally
                {
                    BarCodeTextQueue.Remove(CurrentBarcodeQueueInTreatment);
                    CurrentBarcodeQueueInTreatment = null;
                }
            }
        }

        /// <summary>
        /// Only a validated dialog records its Item, which IsValidScan has already given the chosen
        /// reason. A cancelled dialog records nothing.
        /// </summary>
        private void WasteScanItemDetail_CustomFormClosed()
        {
            if (WasteScanItemDetail.ValidatedBtn)
            {
                ScanItemInProgress scan = WasteScanItemDetail.GetItemScanInfo();
                InnerHandleScan(scan);
            }

            WasteScanItemDetail.Close();
        }
    }
}
