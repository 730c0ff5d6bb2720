using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Core.UI.Models
{
    /// <summary>
    /// Beschreibt einen Suchdialog: die Suchfunktion und die Überschriften der Spalten.
    /// </summary>
    public class SearchViewModel
    {
        /// <summary>
        /// Called with the entered text; returns the rows to show.
        /// </summary>
        public Func<string, List<SearchViewResult>> SearchFor { get; set; }

        public string Name { get; set; }
        public string DesignationKey { get; set; }
        public string Desgination1 { get; set; }
        public string Desgination2 { get; set; }
        public string Desgination3 { get; set; }
        public string Desgination4 { get; set; }
        public string Desgination5 { get; set; }

        public bool Desgination2Visible { get; set; }
        public bool Desgination3Visible { get; set; }
        public bool Desgination4Visible { get; set; }
        public bool Desgination5Visible { get; set; }
    }
}
