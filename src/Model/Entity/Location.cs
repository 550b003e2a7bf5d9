/*
 * Describes a storage location by zone, aisle, box, depth and height strings, and converts it to
 * and from a barcode of the form "LOC-" followed by the five fields joined with '%'. Equality and
 * hashing both go through that barcode, so two locations match when their encoded fields match.
 */
using System.Collections.Generic;
using System.Linq;

using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.Utils;
using System;
using Ixtedex.Mobile.App.Resources;

namespace Ixtedex.Mobile.App.Model.Entity
{
    public class Location
    {
        public override string ToString()
        {
            return IxtedexResources.Zone + ": " + Zone + "\r\n"
                + IxtedexResources.Aisle + ": " + Allee + "\r\n"
                + IxtedexResources.Box + ": " + Box + "\r\n"
                + IxtedexResources.Depth + ": " + Profondeur + "\r\n"
                + IxtedexResources.Height + ": " + Hauteur;
        }

        /// <summary>
        /// Null fields encode as empty strings and dashes in the height are dropped, so such values
        /// compare equal; a non-Location argument falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otherLocation = obj as Location;
            if (otherLocation != null)
            {
                return otherLocation.GetBarCode() == GetBarCode();
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return GetBarCode().GetHashCode();
        }

        public string Zone { get; set; }
        public string Allee { get; set; }
        public string Box { get; set; }
        public string Profondeur { get; set; }
        public string Hauteur { get; set; }

        public string Label
        {
            get
            {
                var labels = new List<string>();
                if (!string.IsNullOrEmpty(Zone)) labels.Add(Zone);
                if (!string.IsNullOrEmpty(Allee)) labels.Add(Allee);
                if (!string.IsNullOrEmpty(Box)) labels.Add(Box);
                // A "-" depth or height is treated as absent. Example: A, 3, 12, "-", 2 gives "A -
                // 3 - 12 - 2".
                if (!string.IsNullOrEmpty(Profondeur) && Profondeur != "-") labels.Add(Profondeur);
                if (!string.IsNullOrEmpty(Hauteur) && Hauteur != "-") labels.Add(Hauteur);
                return string.Join(" - ", labels.ToArray());
            }
        }

        public string GetBarCode()
        {
            // Only the height has its dashes removed. Example: A, 3, 12, 1, "B-2" gives
            // "LOC-A%3%12%1%B2".
            return "LOC-" + (Zone ?? "")
                + "%" + (Allee ?? "")
                + "%" + (Box ?? "")
                + "%" + (Profondeur ?? "")
                + "%" + (Hauteur ?? "").Replace("-", "");
        }

        public static Location GetLocationFromBarCode(string barCode)
        {
            // Line breaks are removed first so a trailing CRLF does not stay in the height.
            barCode = barCode.Replace("\r\n", "");
            if (!barCode.StartsWith("LOC-"))
            {
                throw new Exception(IxtedexResources.InvalidLocationBarCode);
            }

            barCode = barCode.Replace("LOC-", "");

            var values = barCode.Split('%').ToList();
            // Exactly five fields are required; a field containing '%' yields more and is
            // rejected. Parsed empty fields stay empty strings, not null.
            if (values.Count != 5)
            {
                throw new Exception(IxtedexResources.InvalidLocationBarCode);
            }

            return new Location()
            {
                Zone = values[0],
                Allee = values[1],
                Box = values[2],
                Profondeur = values[3],
                Hauteur = values[4]
            };
        }
    }
}
