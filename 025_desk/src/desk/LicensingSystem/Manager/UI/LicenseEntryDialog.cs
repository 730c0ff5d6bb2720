using OfflineLicenseImport;

namespace desk.LicensingSystem.Manager.UI
{
    /// <summary>
    /// Manual licence entry: the offline licence form, which stores the licence read from a file
    /// when it is closed with OK.
    /// </summary>
    internal class LicenseEntryDialog : OfflineLicenseForm
    {
    }
}
