/*
 * Specialises StructureMapProvider for ISageConnectServicePlugin; Create is the only way in from
 * outside, since the constructor is protected, and only the logger is passed on.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{
    public class ServicePluginProvider : StructureMapProvider<ISageConnectServicePlugin>
    {
        //Static-Create-Access
        public static ServicePluginProvider Create(ILogProvider log)
        {
            return new ServicePluginProvider(log);
        }

        protected ServicePluginProvider(ILogProvider log) : base(log)
        {
        }
    }
}
