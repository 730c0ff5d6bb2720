namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Separates application runs from service runs; ServiceContext passes Service to its base.
    /// </summary>
    public enum ExecutionType
    {
        Application, Service
    }
}
