using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Verbindungsdaten, gespeichert als AdditionalData
    /// </summary>
    public class AdditionalConnection : IAdditionalDataEntry
    {
        /// <summary>
        /// Id des Eintrags
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Mandant
        /// </summary>
        public short Mandant { get; set; }
        /// <summary>
        /// Bezeichnung der Verbindung
        /// </summary>
        public string Designation { get; set; }
    }
}
