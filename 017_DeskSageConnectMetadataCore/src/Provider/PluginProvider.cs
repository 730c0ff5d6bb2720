using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Metadata.Core.Contracts;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    /// <summary>
    /// Stellt die Plugins für den SageConnect zur Verfügung
    /// </summary>
    public class PluginProvider : StructureMapProvider<IDataAddon>
    {
        /// <summary>
        /// Plugins are found through StructureMap as IDataAddon instances.
        /// </summary>
        public static PluginProvider Create(ILogProvider log)
            => new PluginProvider(log);

        protected PluginProvider(ILogProvider log) : base(log)
        {
        }
    }
}
