namespace Desk.SageConnect.Administration.Contracts
{
    /// <summary>
    /// Art eines Eintrags im Menü des Hauptfensters.
    /// </summary>
    internal enum ButtonTypeEnum
    {
        Service,
        Services
    }
}
