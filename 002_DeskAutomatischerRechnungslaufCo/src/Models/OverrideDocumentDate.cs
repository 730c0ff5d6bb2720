namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Document-date override options with fixed values; None is zero.
    /// </summary>
    public enum OverrideDocumentDate
    {
        None = 0,
        LastDayLastMonth = 1,
        LastDayCurrentMonth = 2
    }
}
