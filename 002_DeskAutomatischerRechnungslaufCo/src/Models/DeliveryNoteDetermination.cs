namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Delivery-note determination modes, with fixed numeric values from zero to three.
    /// </summary>
    public enum DeliveryNoteDetermination
    {
        DeliveryDays = 0,
        DocumentsBeforeToday = 1,
        CurrentMonth = 2,
        LastMonth = 3
    }
}
