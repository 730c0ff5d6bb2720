namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Task repeat periods; Daily is the default zero value.
    /// </summary>
    public enum TaskExecutionPeriode
    {
        Daily,
        Weekly,
        Monthly,
    }
}
