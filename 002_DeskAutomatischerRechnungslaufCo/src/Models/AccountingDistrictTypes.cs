namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Accounting district types with explicit values; the value one is not defined.
    /// </summary>
    public enum AccountingDistrictTypes
    {
        Undefined = 0,
        IndividualInvoice = 2
    }
}
