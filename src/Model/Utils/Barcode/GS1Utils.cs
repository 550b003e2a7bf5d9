namespace Ixtedex.Mobile.App.Model.Utils.Barcode
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public static class GS1Utils
    {
        public static BarcodeGS1Decoded DecodeGS1Codebar(string s)
        {
            BarcodeGS1Decoded result = null;

            try
            {
                // Any exception is swallowed. Null comes back only if this parse fails; a later
                // failure returns the fields gathered so far.
                var gs = GS1.Parse(s, true);

                result = new BarcodeGS1Decoded();

                foreach (KeyValuePair<GS1.AII, string> pair in gs)
                {
                    // AI 01 and 02 both fill Barcode, and only the first non-empty value is kept.
                    if (pair.Key.AI == "01" && pair.Value != "" && result.Barcode == "") result.Barcode = pair.Value;
                    if (pair.Key.AI == "02" && pair.Value != "" && result.Barcode == "") result.Barcode = pair.Value;

                    // AI 15 and 17 both fill BestBeforeDate, and the first one wins. "251231"
                    // gives 31 Dec 2025.
                    if (pair.Key.AI == "15" && pair.Value != "") if (!result.BestBeforeDate.HasValue) result.BestBeforeDate = DateTime.ParseExact(pair.Value, "yyMMdd", CultureInfo.InvariantCulture);
                    if (pair.Key.AI == "17" && pair.Value != "") if (!result.BestBeforeDate.HasValue) result.BestBeforeDate = DateTime.ParseExact(pair.Value, "yyMMdd", CultureInfo.InvariantCulture);

                    // Control characters, such as a group separator left in the value, are
                    // stripped from the batch number.
                    if (pair.Key.AI == "10" && pair.Value != "" && result.BatchNumber == "") result.BatchNumber = new string(pair.Value.Where(c => !char.IsControl(c)).ToArray());
                }
            }
            catch (Exception)
            {

            }

            return result;
        }
    }
}
