using desk.LicensingSystem.Core;

namespace Startup
{
    /// <summary>
    /// The dialogs reach the program's context here; it is the one Launcher.Bootstrap.Main creates.
    /// </summary>
    internal static class Program
    {
        internal static ApplicationContext CurrentContext => Launcher.Bootstrap.Context;
    }
}
