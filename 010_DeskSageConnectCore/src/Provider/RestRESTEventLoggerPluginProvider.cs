/*
 * Specialises StructureMapProvider for ISageConnectRESTEventLogger, with instances made through
 * Create. Unlike the log-only providers, Create hands the base constructor a file filter and an
 * exclusion pattern along with the logger.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;

namespace Desk.SageConnect.Core.Provider
{
    public class RestRESTEventLoggerPluginProvider : StructureMapProvider<ISageConnectRESTEventLogger>
    {
        //Static-Create-Access
        public static RestRESTEventLoggerPluginProvider Create(ILogProvider log)
        {
            return new RestRESTEventLoggerPluginProvider("*.dll", ".*\\.ui\\..*", log);
        }

        protected RestRESTEventLoggerPluginProvider(string filter, string exclude, ILogProvider log) : base(filter,
            exclude, log)
        {
        }
    }
}
