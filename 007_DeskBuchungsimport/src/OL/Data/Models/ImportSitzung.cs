/*
 * Plain data holder for one session row as read by DBHandler.LoadImportSitzungen.
 */
using System;

namespace Desk.Buchungsimport.OL.Data.Models
{
    public class ImportSitzung
    {
        public int SitzungsID { get; set; }
        public String Datei { get; set; }
        public DateTime ImportDate { get; set; }
    }
}
