namespace Desk.AutomatischerRechnungslauf.Core.Models.Enums
{
    /// <summary>
    /// Art eines Protokolleintrags; die Zahlen werden gespeichert.
    /// </summary>
    public enum LogEntryType
    {
        Info = 0,
        Warning = 1,
        Error = 2
    }
}
