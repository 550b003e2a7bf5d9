using System;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Newtonsoft.Json;
using Ixtedex.Mobile.App.Model.Utils.Barcode;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.API;

namespace Ixtedex.Mobile.App.Model.Entity
{
    /// <summary>
    /// One scanned line: the product found, quantity, batch and best-before date.
    /// </summary>
    public class ItemScan
    {

        public string BarcodeScanned { get; set; }

        public string Barcode
        {
            get
            {
                return BarcodeScanned;
            }
        }

        [JsonIgnore]
        public Product Product { get; set; }
        public decimal Quantity { get; set; }
        public string BatchNumber { get; set; }
        public DateTime? BestBeforeDate { get; set; }

        //les accesseurs vers les champs obligatquuatoire du swebserivce
        public int ProductId
        {
            // Throws if Product is null; GetItemFromBarcode always sets it.
            get
            {
                return this.Product.IxtedexId;
            }
        }

        public int VariantId
        {
            get
            {
                return this.Product.VariantId;
            }
        }

        /// <summary>
        /// Looks a barcode up as a plain product code, then as GS1 data. Returns null when the user
        /// declines a product-list refresh.
        /// </summary>
        internal static ItemScan GetItemFromBarcode(string lecodescane)
        {
            ItemScan itemScan = null;

            //on regarde dans la base si le barcode scannÃ© est trouvÃ© en base
            Product prod = ProductDAO.Instance.GetByBarCode(lecodescane);

            //si pas trouvÃ©, on check le code barre
            if (prod != null)
            {
                //on a bien trouvÃ©
                itemScan = new ItemScan() { Quantity = 1, BarcodeScanned = lecodescane, BatchNumber = prod.BatchNumber, BestBeforeDate = prod.BestBeforeDate, Product = prod };
            }
            else
            {
                //on check si on est dans un cas GS1 et du coup on extrait les elements du code barrÃ©s
                BarcodeGS1Decoded barcodeGSDecoded = GS1Utils.DecodeGS1Codebar(lecodescane);

                //we have a GS1 codebar
                if (barcodeGSDecoded != null)
                {
                    //dans ce cas, on scan le code barre + on sauvegarde les infos associÃ©
                    prod = ProductDAO.Instance.GetByBarCode(barcodeGSDecoded.Barcode);


                    //le cas ou on a pas trouvÃ© le GTIN on propose un refresh liste produits !
                    if (prod == null)
                    {
                        // Defaults to No. On Yes the product list is refreshed and the lookup runs
                        // again; if the code is still unknown the prompt repeats until the user
                        // answers No.
                        DialogResult result = MessageBox.Show(IxtedexResources.UnknownProductRefresh, IxtedexResources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.Yes)
                        {
                            APIRequestHandler.RefreshProductList(null);
                            return GetItemFromBarcode(lecodescane);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // For GS1 codes the batch and best-before date come from the barcode, not
                        // the product record, while the full scanned text is kept.
                        itemScan = new ItemScan() { Quantity = 1, BarcodeScanned = lecodescane, BatchNumber = barcodeGSDecoded.BatchNumber, BestBeforeDate = barcodeGSDecoded.BestBeforeDate, Product = prod };
                    }
                }
                else if (prod == null)
                {
                    DialogResult result = MessageBox.Show(IxtedexResources.UnknownProductRefresh, IxtedexResources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {
                        APIRequestHandler.RefreshProductList(null);
                        return GetItemFromBarcode(lecodescane);
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return itemScan;
        }
    }
}
