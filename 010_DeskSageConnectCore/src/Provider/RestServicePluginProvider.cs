/*
 * Specialises StructureMapProvider for ISageConnectRESTServicePlugin. Create passes the same file
 * filter and exclusion pattern as the REST event-logger provider, using the base constructor that
 * takes them instead of the log-only one.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;

namespace Desk.SageConnect.Core.Provider
{
    public class RestServicePluginProvider : StructureMapProvider<ISageConnectRESTServicePlugin>
    {
        //Static-Create-Access
        public static RestServicePluginProvider Create(ILogProvider log)
        {
            return new RestServicePluginProvider("*.dll", ".*\\.ui\\..*", log);
        }

        protected RestServicePluginProvider(string filter, string exclude, ILogProvider log) : base(filter, 
            exclude, log)
        {
        }
    }
}
