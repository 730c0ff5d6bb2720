/*
 * Specialises StructureMapProvider for ISageConnectRestPlugin; outside code gets instances through
 * Create, since the constructor is protected, and the base receives only the logger.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{
    public class RestPluginProvider : StructureMapProvider<ISageConnectRestPlugin>
    {
        //Static-Create-Access
        public static RestPluginProvider Create(ILogProvider log)
        {
            return new RestPluginProvider(log);
        }

        protected RestPluginProvider(ILogProvider log) : base(log)
        {
        }
    }
}
