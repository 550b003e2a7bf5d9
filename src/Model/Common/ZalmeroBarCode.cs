using System;

namespace Ixtedex.Mobile.App.Model.Common
{
    /// <summary>
    /// ZalmeroBarCode
    /// </summary>
    public class ZalmeroBarCode
    {
        /// <summary>
        /// conversion du numero le produit scanner sous forme de code barre en un numéro de produit
        /// extraction de la bonne tranche
        /// </summary>
        public ZalmeroBarCode()
        {
            
        }

        /// <summary>
        /// Fixed-width layout of 39 digits: box id 11, product 7, batch 9, weight 6 in grams,
        /// expiry 6 as yyMMdd. Shorter input or non-digit fields throw; an all-zero numeric field
        /// becomes empty after trimming and long.Parse throws.
        /// </summary>
        public ZalmeroBarCode(string barcode)
        {
            /// Extraction de la valeur 0 →10 = BoxId de l’emballage
            string boxid = barcode.Substring(0, 11).TrimStart('0');
            /// Extraction de la valeur 11→17 = L’identifiant de la référence produit 
            string productRefId = barcode.Substring(11, 7).TrimStart('0');
            /// Extraction de la valeur 18→26 = Batch id
            string batchId = barcode.Substring(18, 9).TrimStart('0');
            /// Extraction de la valeur 27→32 = Weight value in Kg with three decimals
            string weight = barcode.Substring(27, 6);
            /// Extraction de la valeur 33→38 = La date limite de consommation vente au consommateur
            string expirdate = barcode.Substring(33, 6);
            this.BoxId = long.Parse(boxid);
            this.ProductReference = long.Parse(productRefId);
            this.BatchId = long.Parse(batchId);
            // Weight "012345" becomes 12.345 kg.
            this.Weight = decimal.Parse(weight)/ 1000;
            this.ExpireDate = DateTime.ParseExact(expirdate, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
        public long BoxId
        {
            get;
            set;
        }
        public DateTime ExpireDate
        {
            get;
            set;
        }

        public decimal Weight
        {
            get;
            set;
        }
        public long BatchId
        {
            get;
            set;
        }
        public long ProductReference
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilds the 39-digit form with zero padding. Weight is truncated to whole grams, so
        /// 1.2345 kg is written as "001234". Values wider than their field make the string longer
        /// and break the layout.
        /// </summary>
        public string GetBarCode()
        {
            return this.BoxId.ToString("D11") + this.ProductReference.ToString("D7") + this.BatchId.ToString("D9") + ((int)(this.Weight *1000)).ToString("D6") + this.ExpireDate.ToString("yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
