/*
 * Product record with French and English labels, a barcode, batch and best-before data, and a
 * Label picked by the current culture.
 */
namespace Ixtedex.Mobile.App.Model.Entity
{
    using System;
    using System.Globalization;

    public class Product
    {
        public int Id { get; set; }
        public int IxtedexId { get; set; }
        public string Reference { get; set; }
        public string LabelFR { get; set; }

        public string LabelEN { get; set; }
        public string BarCode { get; set; }

        public bool StockByBatch { get; set; }
        public DateTime? BestBeforeDate { get; set; }
        public string BatchNumber { get; set; }

        public int VariantId { get; set; }

        public string Label { get
            {
                // An Id of -1 always shows as "---", whatever the labels hold.
                if (Id == -1)
                    return "---";

                // Any culture other than French, such as German, falls back to LabelEN.
                if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower() == "fr")
                    return LabelFR;
                else
                    return LabelEN;
            } }
    }
}
