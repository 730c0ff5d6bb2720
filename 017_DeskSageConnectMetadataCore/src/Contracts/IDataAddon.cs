namespace Desk.SageConnect.Metadata.Core.Contracts
{
    /// <summary>
    /// Erweiterung des Metadaten-Editors; wird über den PluginProvider gefunden.
    /// </summary>
    public interface IDataAddon
    {
    }
}
