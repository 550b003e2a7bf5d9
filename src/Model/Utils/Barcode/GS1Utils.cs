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
                // Any exception is swallowed. Null comes back only if this parse fails.
                var gs = GS1.Parse(s, true);

                result = new BarcodeGS1Decoded();

                foreach (KeyValuePair<GS1.AII, string> pair in gs)
                {
                    // AI 01 and 02 both fill Barcode, and only the first non-empty value is kept.
                    if (pair.Key.AI == "01" && pair.Value != "" && result.Barcode == "") result.Barcode = pair.Value;
                    if (pair.Key.AI == "02" && pair.Value != "" && result.Barcode == "") result.Barcode = pair.Value;

                    // AI 15 and 17 both fill BestBeforeDate, and the first one wins. "251231"
                    // gives 31 Dec 2025.
                    if (pair.Key.AI == "15" && pair.Value != "") if (!result.BestBeforeDate.HasValue) result.BestBeforeDate = ParseDate(pair.Value);
                    if (pair.Key.AI == "17" && pair.Value != "") if (!result.BestBeforeDate.HasValue) result.BestBeforeDate = ParseDate(pair.Value);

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

        /// <summary>
        /// A "yyMMdd" date, where day "00" means the last day of the month ("261200" gives 31 Dec
        /// 2026); null when it is no date, so the other fields are still read.
        /// </summary>
        private static DateTime? ParseDate(string value)
        {
            bool endOfMonth = value.Length == 6 && value.EndsWith("00");
            DateTime date;
            if (!DateTime.TryParseExact(endOfMonth ? value.Substring(0, 4) + "01" : value, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return null;
            return endOfMonth ? date.AddMonths(1).AddDays(-1) : date;
        }
    }
}
