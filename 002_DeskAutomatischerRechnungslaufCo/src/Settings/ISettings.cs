namespace Desk.AutomatischerRechnungslauf.Core.Settings
{
    /// <summary>
    /// A generic settings store with Load and Save, the current Settings object and string encrypt
    /// and decrypt helpers.
    /// </summary>
    public interface ISettings<T>
    {
        void Load();
        void Save();
        T Settings { get; }
        string Encrypt(string input);
        string Decrypt(string input);
    }
}
