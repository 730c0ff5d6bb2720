/*
 * Specialises StructureMapProvider for ISageConnectGlobalSettingsPlugin; the constructor is
 * protected, so outside code gets instances through Create, which passes only a logger.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{
    public class GlobalSettingsPluginProvider : StructureMapProvider<ISageConnectGlobalSettingsPlugin>
    {
        //Static-Create-Access
        public static GlobalSettingsPluginProvider Create(ILogProvider log)
        {
            return new GlobalSettingsPluginProvider(log);
        }

        protected GlobalSettingsPluginProvider(ILogProvider log) : base(log)
        {
        }
    }
}
