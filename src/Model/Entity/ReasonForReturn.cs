/*
 * Return reason with French and English labels; Label picks one based on the current culture's
 * language.
 */
using System;
using System.Globalization;

namespace Ixtedex.Mobile.App.Model.Entity
{
    public class ReasonForReturn
    {
        public int Id { get; set; }
        public int IxtedexId { get; set; }
        public string Reference { get; set; }
        public string LabelFR { get; set; }
        public string LabelEN { get; set; }

        public string Label
        {
            get
            {
                // Id -1 shows "---". A culture such as fr-CA gives "fr" and LabelFR; any other
                // language gives LabelEN.
                if (Id == -1)
                    return "---";

                if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower() == "fr")
                {
                    return LabelFR;
                }
                else
                {
                    return LabelEN;
                }
            }
        }
    }
}
