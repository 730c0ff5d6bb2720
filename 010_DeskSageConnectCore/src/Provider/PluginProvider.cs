/*
 * Specialises StructureMapProvider for ISageConnectPlugin; instances come from Create because the
 * constructor is protected, and only the logger reaches the base.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{
    public class PluginProvider : StructureMapProvider<ISageConnectPlugin>
    {
        //Static-Create-Access
        public static PluginProvider Create(ILogProvider log)
        {
            return new PluginProvider(log);
        }

        protected PluginProvider(ILogProvider log) : base(log)
        {
        }
    }
}
