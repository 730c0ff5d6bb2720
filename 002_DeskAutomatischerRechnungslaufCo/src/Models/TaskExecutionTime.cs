namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Task timing kinds, Interval or Time, where Interval is the default zero value.
    /// </summary>
    public enum TaskExecutionTime
    {
        Interval,
        Time
    }
}
