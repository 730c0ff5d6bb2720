using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Sage.Constants;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Desk.AutomatischerRechnungslauf.Core.Plugins
{
    public static class PluginProvider
    {
        /// <summary>
        /// Loads the connector DLLs from the SageConnector folder. The key is the ERP version of the connector,
        /// taken from the last part of its namespace ("…SageConnector._90" gives "90"); the entries are sorted by
        /// version, so Last() is the newest connector.
        /// </summary>
        public static Dictionary<string, Type> LoadConnectorAssemblies()
        {
            var connectors = new SortedDictionary<string, Type>(Comparer<string>.Create((a, b) => VersionValue(a).CompareTo(VersionValue(b))));
            var path = FolderProvider.GetSageConnectorPath();
            if (!Directory.Exists(path)) return new Dictionary<string, Type>();

            foreach (var file in Directory.GetFiles(path, $"{Naming.SAGECONNECTOR_ASSEMBLY_PREFIX}*.dll"))
            {
                var assembly = Assembly.LoadFrom(file);
                foreach (var type in assembly.GetExportedTypes().Where(t => t.Name == Naming.SAGECONNECTOR_CLASS_NAME && typeof(ISageConnector).IsAssignableFrom(t)))
                {
                    var version = type.Namespace.Split('.').Last().TrimStart('_');
                    connectors[version] = type;
                }
            }

            return connectors.ToDictionary(k => k.Key, v => v.Value);
        }

        internal static int VersionValue(string version)
        {
            int.TryParse(new string(version.Where(char.IsDigit).ToArray()), out var value);
            return value;
        }
    }
}
