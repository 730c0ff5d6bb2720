using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Ein Rechnungsprozess: welche Lieferscheine in welchen Folgebeleg gewandelt werden.
    /// </summary>
    public class InvoiceProcess : ValueTableObject
    {
        /// <summary>
        /// Reihenfolge; höhere Werte werden zuerst ausgeführt.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Id des Druckprozesses.
        /// </summary>
        public int PrintProcess { get; set; }

        /// <summary>
        /// Belegkennzeichen der Quellbelege (Lieferscheine).
        /// </summary>
        public List<string> SourceDocumentTypes { get; set; } = new List<string>();

        /// <summary>
        /// Belegkennzeichen des Folgebelegs.
        /// </summary>
        public string DestinationDocumentType { get; set; }

        public List<string> CustomerGroups { get; set; } = new List<string>();

        public List<string> CostCenters { get; set; } = new List<string>();

        public List<string> PaymentConditions { get; set; } = new List<string>();

        public DeliveryNoteDetermination DeliveryNoteDetermination { get; set; }

        /// <summary>
        /// Mindestalter der Lieferscheine in Tagen bei DeliveryNoteDetermination.DeliveryDays.
        /// </summary>
        public int DeliveryDays { get; set; }

        public OverrideDocumentDate OverrideDocumentDate { get; set; }
    }
}
