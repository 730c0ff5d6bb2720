namespace Desk.MailSystem.Core.Contracts
{
    /// <summary>
    /// Liefert und speichert die Einstellungen des Mailsystems.
    /// </summary>
    public interface ISettingsProvider
    {
        ISettings Load();
        bool Save(ISettings settings);
    }
}
