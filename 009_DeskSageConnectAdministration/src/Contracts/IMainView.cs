namespace Desk.SageConnect.Administration.Contracts
{
    /// <summary>
    /// Hauptfenster, wie es die angezeigten Steuerelemente sehen.
    /// </summary>
    internal interface IMainView
    {
        /// <summary>
        /// Entfernt den Eintrag, dessen Tag dem Schlüssel (dem Pfad des Dienstes) entspricht.
        /// </summary>
        void RemoveButton(ButtonTypeEnum type, string key);
    }
}
