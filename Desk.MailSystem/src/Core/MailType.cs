namespace Desk.MailSystem.Core
{
    /// <summary>
    /// Versandart der E-Mails. Die Werte entsprechen den Zahlen, die als int gespeichert und hierher gecastet werden.
    /// </summary>
    public enum MailType : int
    {
        None = 0,
        SMTP = 1,
        Graph = 2
    }
}
