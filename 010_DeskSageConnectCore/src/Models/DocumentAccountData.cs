namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Treffer der Belegsuche: Beleg mit seinem Konto
    /// </summary>
    public class DocumentAccountData : DocumentBaseData
    {
        /// <summary>
        /// Adressnummer
        /// </summary>
        public int? AddressId { get; set; }
        /// <summary>
        /// Kontonummer (Empfänger)
        /// </summary>
        public string AccountNumber { get; set; }
        /// <summary>
        /// Matchcode des Empfängers
        /// </summary>
        public string Matchcode { get; set; }
    }
}
