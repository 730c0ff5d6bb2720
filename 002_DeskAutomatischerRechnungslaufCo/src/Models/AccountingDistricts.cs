namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Ein Rechnungskreis (Gruppe aus KHKGruppen).
    /// </summary>
    public class AccountingDistricts
    {
        public string Group { get; set; }

        public string Designation { get; set; }

        public AccountingDistrictTypes Type { get; set; }
    }
}
