using Desk.SageConnect.Core.Contracts;
using System;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Kenndaten eines Belegs
    /// </summary>
    public class DocumentBaseData : IDocumentBaseData
    {
        /// <summary>
        /// BelID
        /// </summary>
        public int DocumentId { get; set; }
        /// <summary>
        /// Mandant
        /// </summary>
        public short ClientId { get; set; }
        /// <summary>
        /// Belegnummer
        /// </summary>
        public int DocumentNumber { get; set; }
        /// <summary>
        /// Belegkennzeichen
        /// </summary>
        public string DocumentType { get; set; }
        /// <summary>
        /// Belegart
        /// </summary>
        public string DocumentTypeName { get; set; }
        /// <summary>
        /// Belegjahr
        /// </summary>
        public short DocumentYear { get; set; }
        /// <summary>
        /// Belegdatum
        /// </summary>
        public DateTime DocumentDate { get; set; }
        /// <summary>
        /// Verkauf oder Einkauf
        /// </summary>
        public EntryType EntryType { get; set; }

        /// <summary>
        /// Text des Belegs, z.B. "Rechnung 2024-1234"
        /// </summary>
        public string DocumentText => $"{DocumentTypeName} {DocumentYear}-{DocumentNumber}";

        /// <summary>
        /// Vorgeschlagener Dateiname (ohne Endung)
        /// </summary>
        public string DefaultFileName => $"{DocumentTypeName}_{DocumentYear}-{DocumentNumber}";
    }
}
