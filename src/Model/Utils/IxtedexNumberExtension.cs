/*
 * Decimal display helpers. Values are rounded to a number of decimals and then formatted with the
 * current culture's F or N pattern. Grouping separators that are spaces become dots when grouping
 * is requested.
 */
using System;

namespace Ixtedex.Mobile.App.Model.Utils
{
    public static class IxtedexNumberExtension
    {
        #region Methods

        public static decimal TruncateDec(this decimal input, int numberToKeep)
        {
            // Pads "1" with numberToKeep zeros to get 10 to that power. It then rounds rather than
            // cuts: 2.34567 with 3 becomes 2345.67, rounds to 2346, and divides back to 2.346.
            // Math.Round on a decimal rounds halves to even. A numberToKeep of 19 or more
            // overflows Int64.Parse.
            long power = Int64.Parse("1".PadRight(numberToKeep + 1, '0'));
            return Math.Round(power * input, 0) / power;
        }

        public static string Display(this decimal input, int numberToKeep = 3, bool addDotThousand = false)
        {
            string format = "F";
            if (addDotThousand) { format = "N"; }

            string output = "";
            // Only counts 8, 6, 5, 4 and 3 print that many decimals. Any other count rounds to its
            // own decimals but prints with the culture's default digit count.
            if (numberToKeep == 8)
            {

                decimal result = TruncateDec(input, numberToKeep);
                output = result.ToString(format + "8");
            }
            else if (numberToKeep == 6)
            {
                decimal result = TruncateDec(input, numberToKeep);
                output = result.ToString(format + "6");
            }
            else if (numberToKeep == 5)
            {
                decimal result = TruncateDec(input, numberToKeep);
                output = result.ToString(format + "5");
            }
            else if (numberToKeep == 4)
            {
                decimal result = TruncateDec(input, numberToKeep);
                output = result.ToString(format + "4");
            }
            else if (numberToKeep == 3)
            {
                decimal result = TruncateDec(input, numberToKeep);
                output = result.ToString(format + "3");
            }
            else
            {
                output = TruncateDec(input, numberToKeep).ToString(format);
            }

            if (addDotThousand)
            {
                // N inserts the culture's group separator. Only a space or a no-break space is
                // replaced by a dot; other separators stay as they are.
                return output.Replace(" ", ".").Replace("\u00A0", ".");
            }
            return output;
        }
        #endregion
    }
}
