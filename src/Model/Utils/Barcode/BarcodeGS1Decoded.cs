/*
 * Result of decoding a GS1 barcode: barcode text and batch number start as empty strings, the
 * best-before date as null.
 */
using System;


namespace Ixtedex.Mobile.App.Model.Utils.Barcode
{
    public class BarcodeGS1Decoded
    {

        public  BarcodeGS1Decoded()
        {

            Barcode = "";
            this.BatchNumber = "";
        }

        public string Barcode { get; set; }
        public DateTime? BestBeforeDate { get; set; }
        public string BatchNumber { get; set; }
    }
}
