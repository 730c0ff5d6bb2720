/*
 * Compiles the same minimal plugin class into three differently named assemblies in a hosted temp
 * folder. It then checks that ServicePluginProvider returns only the plugin from
 * Desk.SageConnect.Versand.dll, skipping both the foreign name and the .Tests assembly.
 */
using System;
using System.IO;
using System.Linq;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Provider;
using Xunit;

namespace SageConnect.Tests
{
    public class Core_StructureMapProviderTests
    {
        /// <summary>
        /// Format template for the plugin class: {0} becomes both the class name and the plugin's
        /// Name, and the doubled braces come out as literal braces.
        /// </summary>
        private const string Plugin = "public class {0} : Desk.SageConnect.Core.Contracts.ISageConnectServicePlugin {{ public System.Guid Id => System.Guid.Empty; "
            + "public string Name => \"{0}\"; public bool Execute(int t, Desk.SageConnect.Core.Contracts.IFramework f, Desk.SageConnect.Core.Contracts.ILogProvider l) => true; }}";

        [Fact]
        public void Plugins_ComeFromAssembliesNamedDeskSageConnect()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Core_StructureMap_" + Path.GetRandomFileName());
            var domain = Core_Host.Start(dir);
            try
            {
                Core_Host.Compile(dir, "Desk.SageConnect.Versand.dll", string.Format(Plugin, "Versand"));
                Core_Host.Compile(dir, "Fremd.Plugin.dll", string.Format(Plugin, "Fremd"));
                Core_Host.Compile(dir, "Desk.SageConnect.Versand.Tests.dll", string.Format(Plugin, "VersandTest"));

                // The provider runs inside the hosted domain, and the plugin names come back as
                // one comma-joined string through the domain's data.
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("names",
                    string.Join(",", ServicePluginProvider.Create(new LogProvider()).Plugins.Select(p => p.Name))));

                Assert.Equal("Versand", domain.GetData("names"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }
    }
}
