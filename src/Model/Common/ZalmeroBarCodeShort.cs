using System;

namespace Ixtedex.Mobile.App.Model.Common
{
    public class ZalmeroBarCodeShort
    {
        /// <summary>
        /// conversion du numero le produit scanner sous forme de code barre en un numéro de produit
        /// extraction de la bonne tranche
        /// </summary>
        public ZalmeroBarCodeShort()
        {

        }

        /// <summary>
        /// Reads only the product reference: 7 characters from index 11, leading zeros removed.
        /// Throws if the barcode is shorter than 18 characters; an all-zero field gives an empty
        /// string.
        /// </summary>
        public ZalmeroBarCodeShort(string barcode)
        {
            /// Extraction de la valeur 11→17 = L’identifiant de la référence produit 
            string productBarCode = barcode.Substring(11, 7).TrimStart('0');  
            this.ProductBarCode = productBarCode;
          

        }
        public string ProductBarCode
        {
            get;
            set;
        }
    }
}
