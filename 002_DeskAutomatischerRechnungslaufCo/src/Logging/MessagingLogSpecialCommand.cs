namespace Desk.AutomatischerRechnungslauf.Core.Logging
{
    /// <summary>
    /// Special commands for the messaging log; NONE is the default value zero.
    /// </summary>
    public enum MessagingLogSpecialCommand
    {
        NONE,
        CLEAR
    }
}
