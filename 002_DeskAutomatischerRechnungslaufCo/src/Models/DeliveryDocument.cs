namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Ein Lieferschein, der in einen Folgebeleg gewandelt werden soll; gleich ist, was denselben Beleg meint.
    /// </summary>
    public class DeliveryDocument
    {
        public int BelID { get; set; }

        public string Rechnungskreis { get; set; }

        public int InvoiceProcessId { get; set; }

        public AccountingDistrictTypes AccountingDisctrictTypes { get; set; }

        public override bool Equals(object obj)
        {
            return obj is DeliveryDocument document && document.BelID == BelID;
        }

        public override int GetHashCode()
        {
            return BelID.GetHashCode();
        }
    }
}
