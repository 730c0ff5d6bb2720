using System.Collections.Generic;

namespace Desk.SageConnect.Core.UI.Models
{
    /// <summary>
    /// Optionen für die Datei-Dialoge des IOProviders.
    /// </summary>
    public class FileDialogOptions
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string Filename { get; set; }

        /// <summary>
        /// Item1 is the display name and Item2 the extension list, for example ("XML", "*.xml").
        /// </summary>
        public List<(string, string)> Filter { get; set; } = new List<(string, string)>();
    }
}
