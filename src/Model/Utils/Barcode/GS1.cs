namespace Ixtedex.Mobile.App.Model.Utils.Barcode
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Reads GS1 element strings (GS1-128, GS1 DataMatrix, GS1 QR): application identifiers of fixed
    /// length, and of variable length ended by the group separator (character 29) or the end.
    /// </summary>
    public static class GS1
    {
        /// <summary>
        /// An application identifier: its code, the length of its data and whether that length is
        /// only a maximum (the field then ends at the group separator).
        /// </summary>
        public class AII
        {
            public AII(string ai, int length, bool variableLength)
            {
                AI = ai;
                Length = length;
                VariableLength = variableLength;
            }

            public string AI { get; private set; }
            public int Length { get; private set; }
            public bool VariableLength { get; private set; }

            public override bool Equals(object obj)
            {
                AII other = obj as AII;
                return other != null && other.AI == AI;
            }

            public override int GetHashCode()
            {
                return AI.GetHashCode();
            }
        }

        private const char GroupSeparator = (char)29;

        /// <summary>
        /// Identifiers by the prefix that names them; the number is the length of the whole code
        /// (31xx to 36xx carry a decimal position in their fourth digit).
        /// </summary>
        private static readonly Dictionary<string, int[]> Identifiers = new Dictionary<string, int[]>()
        {
            // prefix: { length of the identifier, length of the data, 1 when variable }
            { "00", new[] { 2, 18, 0 } }, { "01", new[] { 2, 14, 0 } }, { "02", new[] { 2, 14, 0 } },
            { "10", new[] { 2, 20, 1 } }, { "11", new[] { 2, 6, 0 } }, { "12", new[] { 2, 6, 0 } },
            { "13", new[] { 2, 6, 0 } }, { "15", new[] { 2, 6, 0 } }, { "16", new[] { 2, 6, 0 } },
            { "17", new[] { 2, 6, 0 } }, { "20", new[] { 2, 2, 0 } }, { "21", new[] { 2, 20, 1 } },
            { "22", new[] { 2, 20, 1 } }, { "240", new[] { 3, 30, 1 } }, { "241", new[] { 3, 30, 1 } },
            { "250", new[] { 3, 30, 1 } }, { "251", new[] { 3, 30, 1 } }, { "30", new[] { 2, 8, 1 } },
            { "31", new[] { 4, 6, 0 } }, { "32", new[] { 4, 6, 0 } }, { "33", new[] { 4, 6, 0 } },
            { "34", new[] { 4, 6, 0 } }, { "35", new[] { 4, 6, 0 } }, { "36", new[] { 4, 6, 0 } },
            { "37", new[] { 2, 8, 1 } }, { "400", new[] { 3, 30, 1 } }, { "401", new[] { 3, 30, 1 } },
            { "402", new[] { 3, 17, 0 } }, { "403", new[] { 3, 30, 1 } }, { "410", new[] { 3, 13, 0 } },
            { "411", new[] { 3, 13, 0 } }, { "412", new[] { 3, 13, 0 } }, { "413", new[] { 3, 13, 0 } },
            { "414", new[] { 3, 13, 0 } }, { "415", new[] { 3, 13, 0 } }, { "420", new[] { 3, 20, 1 } },
            { "421", new[] { 3, 12, 1 } }, { "422", new[] { 3, 3, 0 } }, { "7003", new[] { 4, 10, 0 } },
            { "8005", new[] { 4, 6, 0 } }, { "90", new[] { 2, 30, 1 } }, { "91", new[] { 2, 90, 1 } },
            { "92", new[] { 2, 90, 1 } }, { "93", new[] { 2, 90, 1 } }, { "94", new[] { 2, 90, 1 } },
            { "95", new[] { 2, 90, 1 } }, { "96", new[] { 2, 90, 1 } }, { "97", new[] { 2, 90, 1 } },
            { "98", new[] { 2, 90, 1 } }, { "99", new[] { 2, 90, 1 } }
        };

        /// <summary>
        /// The fields of the element string in their order. An unknown identifier, a fixed field
        /// that runs short or is not numeric, or a variable field that is too long throws when
        /// throwException is true; otherwise the fields read so far are returned.
        /// </summary>
        public static Dictionary<AII, string> Parse(string data, bool throwException)
        {
            Dictionary<AII, string> result = new Dictionary<AII, string>();
            int position = 0;

            // Symbology identifier, such as ]C1 (GS1-128), ]d2 (DataMatrix) or ]Q3 (QR)
            if (data.StartsWith("]") && data.Length >= 3)
                position = 3;

            try
            {
                while (position < data.Length)
                {
                    if (data[position] == GroupSeparator)
                    {
                        position++;
                        continue;
                    }

                    AII ai = FindIdentifier(data, position);
                    position += ai.AI.Length;

                    string value;
                    if (ai.VariableLength)
                    {
                        int end = data.IndexOf(GroupSeparator, position);
                        if (end < 0)
                            end = data.Length;
                        value = data.Substring(position, end - position);
                        if (value.Length == 0 || value.Length > ai.Length)
                            throw new FormatException("Invalid length for AI " + ai.AI);
                    }
                    else
                    {
                        if (position + ai.Length > data.Length)
                            throw new FormatException("AI " + ai.AI + " runs short");
                        value = data.Substring(position, ai.Length);
                        if (!value.All(char.IsDigit))
                            throw new FormatException("AI " + ai.AI + " must be numeric");
                    }

                    position += value.Length;
                    result[ai] = value;
                }
            }
            catch (FormatException)
            {
                if (throwException)
                    throw;
            }

            return result;
        }

        private static AII FindIdentifier(string data, int position)
        {
            for (int prefixLength = 2; prefixLength <= 4 && position + prefixLength <= data.Length; prefixLength++)
            {
                int[] definition;
                if (Identifiers.TryGetValue(data.Substring(position, prefixLength), out definition))
                {
                    if (position + definition[0] > data.Length)
                        break;
                    string ai = data.Substring(position, definition[0]);
                    if (!ai.All(char.IsDigit))
                        break;
                    return new AII(ai, definition[1], definition[2] == 1);
                }
            }
            throw new FormatException("Unknown AI at position " + position);
        }
    }
}
