namespace Desk.MailSystem.Core
{
    /// <summary>
    /// Protokollstufe des Mailsystems. Größere Werte protokollieren mehr; Fehler werden immer protokolliert.
    /// </summary>
    public enum LogLevel : int
    {
        Error = 0,
        Warning = 1,
        Info = 2,
        Debug = 3
    }
}
