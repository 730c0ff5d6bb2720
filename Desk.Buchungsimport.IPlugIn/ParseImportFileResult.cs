using System;

namespace Desk.Buchungsimport.IPlugIn
{
    /// <summary>
    /// Ergebnis von IDeskPlugIn.ParseImportFile: Exception bei einem Fehler, sonst die StapelID
    /// (-1 = nicht gebucht, Info sagt dann warum).
    /// </summary>
    public class ParseImportFileResult
    {
        public Exception Exception { get; set; }
        public int StapelID { get; set; }
        public string Info { get; set; }
    }
}
