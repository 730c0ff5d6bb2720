namespace Desk.SageConnect.Administration.Contracts
{
    /// <summary>
    /// Ein im Hauptfenster angezeigtes Steuerelement.
    /// </summary>
    internal interface IViewControl
    {
        /// <summary>
        /// False, wenn das Steuerelement nicht geschlossen werden darf (z.B. ungespeicherte Änderungen).
        /// </summary>
        bool AllowClose();
    }
}
