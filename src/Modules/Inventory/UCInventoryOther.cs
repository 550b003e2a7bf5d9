/*
 * Runs a barcode scanning screen for inventory-type counts, keeping scanned items in the
 * _scanItems list, the ScanItemInProgressDAO store and a DataTable bound to the grid. Barcodes are
 * queued by SetScan and handled one at a time by TimerHandleQueueScan, which calls HandleScanDo.
 * HandleScanDo decides by barcode length whether the code is stored as is, rejected, shortened or
 * looked up as a product. Each stored or updated item then goes through AddItemToDataView, which
 * changes one grid row, moves the selection and refreshes the status text. HandleDataGrid instead
 * rebuilds the whole table from the list.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.Common;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    public partial class UCInventoryOther : UCInventoryBase
    {
        /// <summary>
        /// Without arguments the screen is set to INVENTORY_OTHERS before LoadInventoryUC runs.
        /// </summary>
        public UCInventoryOther()
        {
            InitializeComponent();


            ScanType = ScanType.INVENTORY_OTHERS;

            LoadInventoryUC();
        }

        /// <summary>
        /// ScanType, the target store, the first-step items and the follow-up numbers are all
        /// assigned before LoadInventoryUC, so they are already set when it runs.
        /// </summary>
        public UCInventoryOther(ScanType scanType, int toStoreId = -1, List<int> followUpUnit = null, List<ScanItemInProgress> firstStepItems = null)
        {
            InitializeComponent();

            ScanType = scanType;
            ToStoreId = toStoreId;
            _firstStepItems = firstStepItems;
            DeliveryFollowUpNumbers = followUpUnit;
            LoadInventoryUC();
        }

        protected override void HandleDataGrid()
        {
            // The table and its three columns are created once and reused. Later calls only clear
            // and refill the rows.
            if (ScannedItemsDataTable == null)
            {
                ScannedItemsDataTable = new DataTable("ScannedItems");

                DataColumn quantityColumn = new DataColumn(IxtedexResources.Quantity);
                ScannedItemsDataTable.Columns.Add(quantityColumn);

                DataColumn productColumn = new DataColumn(IxtedexResources.Product);
                ScannedItemsDataTable.Columns.Add(productColumn);

                DataColumn barCodeColumn = new DataColumn(IxtedexResources.BarCode);
                ScannedItemsDataTable.Columns.Add(barCodeColumn);
            }

            //Clear data table
            ScannedItemsDataTable.Rows.Clear();

            // Rows are refilled in list order, so the last row always matches the last item in
            // _scanItems.
            foreach (ScanItemInProgress scan in _scanItems)
            {
                DataRow itemRow = ScannedItemsDataTable.NewRow();
                itemRow[IxtedexResources.BarCode] = scan.BarCode;
                itemRow[IxtedexResources.Quantity] = scan.Quantity;
                itemRow[IxtedexResources.Product] = scan.ProductLabel;
                ScannedItemsDataTable.Rows.Add(itemRow);
            }

            scannedItemsGridView.DataSource = ScannedItemsDataTable;

            //Select last row
            if (_scanItems.Count > 0)
            {
                // With an empty list no row is selected, which avoids setting CurrentRowIndex to
                // -1.
                scannedItemsGridView.CurrentRowIndex = ScannedItemsDataTable.Rows.Count - 1;
                scannedItemsGridView.Select(scannedItemsGridView.CurrentRowIndex);
            }


            // Unlike AddItemToDataView, which sums quantities, this status shows the number of
            // distinct items.
            statusLabel.Text = string.Format(IxtedexResources.ScanInProgressNumberOfItems, _scanItems.Count);
        }

        protected override void HandleScanDo(string barCode)
        {
            //Remove \n or \r\n from scanned barCode
            barCode = barCode.Replace("\r\n", "").Replace("\n", "");

            //Handle zalmero barcode
            if (barCode.Length == 39)
            {
                // A 39-character code that fails to parse, or whose expiry year falls outside the
                // checked window, is not rejected. It leaves this branch and is handled below as
                // an ordinary product barcode.
                ZalmeroBarCode zalmeroBarCode;
                try
                {
                    zalmeroBarCode= new ZalmeroBarCode(barCode);
                    if ((zalmeroBarCode.ExpireDate.Year > 2018) && (zalmeroBarCode.ExpireDate.Year < DateTime.Now.AddYears(5).Year))
                    {
                        // A code already in the list is ignored, so this kind of barcode is never
                        // counted twice.
                        if (_scanItems.Any(c => c.BarCode == barCode))
                            return;
                        ScanItemInProgress scanIP = new ScanItemInProgress() { BarCode = barCode, ProductLabel = barCode, ProductId = -1, DateScan = DateTime.Now, ScanType = (int)ScanType, Quantity = 1, IsOtherProduct = false };
                        ScanItemInProgressDAO.Instance.Insert(scanIP);
                        _scanItems.Add(scanIP);
                        AddItemToDataView(true, scanIP);
                        return;
                    }
                }
                catch 
                {
                }
            }
            else if (barCode.Length == 11)  // Lot number
            {
                // Codes of this length are stored with quantity 1 and no product lookup. Unlike
                // the 39-character branch, no duplicate check is made before adding.
                ScanItemInProgress scanIP = new ScanItemInProgress() { BarCode = barCode, ProductLabel = barCode, ProductId = -1, DateScan = DateTime.Now, ScanType = (int)ScanType, Quantity = 1, IsOtherProduct = false };
                ScanItemInProgressDAO.Instance.Insert(scanIP);
                _scanItems.Add(scanIP);
                AddItemToDataView(true, scanIP);
                return;
            }
            else if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.ZALMERO)
            {
                // Under the ZALMERO configuration, only the two lengths above are accepted. Any
                // other length stops here with a warning.
                MessageBox.Show(IxtedexResources.InvalidBarcode, IxtedexResources.Error, MessageBoxButtons.OK,
                              MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (barCode.Length == 33)
            {
                ZalmeroBarCodeShort zalmeroBarCodeShort;
                try
                {
                    zalmeroBarCodeShort = new ZalmeroBarCodeShort(barCode);
                    // When parsing succeeds, only the product part of a 33-character code is
                    // counted. If it fails, the full code is kept and counted as is.
                    barCode = zalmeroBarCodeShort.ProductBarCode;
                }
                catch
                {
                }
            }

            bool isNew = true;
            // A new item starts at quantity 0 so that the increment below gives 1. A barcode
            // already in the list reuses that item and is incremented instead. For example, a
            // third scan of the same code raises it from 2 to 3.
            ScanItemInProgress scan = new ScanItemInProgress() { BarCode = barCode, DateScan = DateTime.Now, ScanType = (int)ScanType, Quantity = 0, IsOtherProduct = true };
            if (_scanItems.Any(c => c.BarCode == barCode))
            {
                scan = _scanItems.First(c => c.BarCode == barCode);
                isNew = false;
            }
            scan.Quantity += 1;

            if (scan.Id > 0)
            {
                // An item already stored but still without a product gets a new lookup on each
                // later scan, so a product added to the local data afterwards is picked up.
                if (scan.ProductId <= 0)
                {
                    Product prod = ProductDAO.Instance.GetByBarCode(barCode);
                    if (prod != null)
                    {
                        scan.ProductLabel = prod.Reference + " - " + prod.Label;
                        scan.ProductId = prod.IxtedexId;
                    }
                }
                ScanItemInProgressDAO.Instance.Update(scan);
            }
            else
            {
                // Barcodes with no matching product are still stored and counted, under the
                // unknown-product label.
                Product prod = ProductDAO.Instance.GetByBarCode(barCode);
                if (prod != null)
                {
                    scan.ProductLabel = prod.Reference + " - " + prod.Label;
                    scan.ProductId = prod.IxtedexId;
                }
                else
                {
                    scan.ProductLabel = IxtedexResources.UnknownProduct;
                }
                ScanItemInProgressDAO.Instance.Insert(scan);

                _scanItems.Add(scan);
            }
            AddItemToDataView(isNew, scan);
        }

        private void AddItemToDataView(bool isNew, ScanItemInProgress scan)
        {
            // For a new item, a row is appended and its index is the last one. For an existing
            // item, its row is found by barcode and only the quantity cell is changed.
            int rowIndex = 0;
            if (isNew)
            {
                DataRow itemRow = ScannedItemsDataTable.NewRow();
                itemRow[IxtedexResources.Quantity] = scan.Quantity;
                itemRow[IxtedexResources.Product] = scan.ProductLabel;
                itemRow[IxtedexResources.BarCode] = scan.BarCode;

                ScannedItemsDataTable.Rows.Add(itemRow);

                rowIndex = ScannedItemsDataTable.Rows.Count - 1;
            }
            else
            {
                // Single quotes in the barcode are doubled so the filter expression stays valid.
                // First throws if no row matches.
                DataRow row = ScannedItemsDataTable.Select("BarCode = '" + scan.BarCode.Replace("'", "''") + "'").First();
                row[IxtedexResources.Quantity] = scan.Quantity;
                rowIndex = ScannedItemsDataTable.Rows.IndexOf(row);

            }

            // Any failure to unselect the previous row is ignored, so a stale index cannot stop
            // the new row from being selected.
            if (PreviousSelectedRowIndex >= 0)
            {
                try
                {
                    scannedItemsGridView.UnSelect(PreviousSelectedRowIndex);
                }
                catch
                {
                }
            }
            PreviousSelectedRowIndex = rowIndex;

            scannedItemsGridView.CurrentRowIndex = rowIndex;
            scannedItemsGridView.Select(scannedItemsGridView.CurrentRowIndex);

            // The status shows the total of all quantities. For example, items with quantities 2
            // and 1 show 3.
            statusLabel.Text = string.Format(IxtedexResources.ScanInProgressNumberOfItems, _scanItems.Sum(c => c.Quantity));

            // The configuration flag is raised only for INVENTORY_OTHERS scans, and only written
            // when it is not already set.
            if (ScanType == ScanType.INVENTORY_OTHERS && !IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers)
                IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers = true;
        }

        private void scannedItemsGridView_Resize(object sender, EventArgs e)
        {
            // The style is built once. Its MappingName "ScannedItems" must match the DataTable
            // name set in HandleDataGrid, or the grid does not apply these columns.
            if (DataGridStyle == null)
            {
                DataGridStyle = new DataGridTableStyle();
                DataGridStyle.MappingName = "ScannedItems";

                DataGridTextBoxColumn quantityColumn = new DataGridTextBoxColumn();
                quantityColumn.MappingName = IxtedexResources.Quantity;
                quantityColumn.HeaderText = IxtedexResources.Qty;
                DataGridStyle.GridColumnStyles.Add(quantityColumn);

                DataGridTextBoxColumn productTextBoxColumn = new DataGridTextBoxColumn();
                productTextBoxColumn.MappingName = IxtedexResources.Product;
                productTextBoxColumn.HeaderText = IxtedexResources.Product;
                DataGridStyle.GridColumnStyles.Add(productTextBoxColumn);

                DataGridTextBoxColumn barCodeColumn = new DataGridTextBoxColumn();
                barCodeColumn.MappingName = IxtedexResources.BarCode;
                barCodeColumn.HeaderText = "Bar code";
                DataGridStyle.GridColumnStyles.Add(barCodeColumn);

                scannedItemsGridView.TableStyles.Add(DataGridStyle);
            }
            DataGridStyle.GridColumnStyles[IxtedexResources.Quantity].Width = 30;
            DataGridStyle.GridColumnStyles[IxtedexResources.Product].Width = 100;
            // The barcode column takes the width left after 35 plus the two fixed columns, with
            // 100 as the minimum. For example, a 300-wide grid gives 300-35-30-100 = 135, and a
            // 200-wide grid gives 35, which is raised to 100.
            var size = scannedItemsGridView.Width - 35 - 30 - 100;
            if (size < 100)
                size = 100;
            DataGridStyle.GridColumnStyles[IxtedexResources.BarCode].Width = size;
        }

        #region MULTITHREADING SCAN
        public void SetScan(string lecodescane)
        {
            // Only queues the code. Nothing is handled until TimerHandleQueueScan runs.
            BarCodeTextQueue.Add(lecodescane);
        }

        public void TimerHandleQueueScan()
        {
            // Each call handles at most one barcode, and only when none is in progress, so scans
            // are processed in queue order.
            if (string.IsNullOrEmpty(CurrentBarcodeQueueInTreatment) && BarCodeTextQueue.Count > 0)
            {
                CurrentBarcodeQueueInTreatment = BarCodeTextQueue.First();
                try
                {
                    HandleScanDo(CurrentBarcodeQueueInTreatment);
                }
                finally
                {
                    //Delete current in queue
                    BarCodeTextQueue.Remove(CurrentBarcodeQueueInTreatment);
                    // The finally block removes the entry and clears the marker even if handling
                    // throws, so a failing barcode cannot block the rest of the queue.
                    CurrentBarcodeQueueInTreatment = null;
                }
            }
        }
        #endregion
    }
}
