using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Desk.AutomatischerRechnungslauf.Core.Context
{
    /// <summary>
    /// Shared part of the contexts: execution type and the installed ERP version, used to choose a connector.
    /// </summary>
    public abstract class BaseContext
    {
        /// <summary>
        /// Build-info file of the ERP installation (model: Models/SageBuildInfo/Main).
        /// </summary>
        private const string BUILDINFO_FILENAME = "BuildInfo.xml";

        public ExecutionType ExecutionType { get; }

        /// <summary>
        /// Fix version of the installed ERP; null when no installation was found.
        /// </summary>
        public string SageFixVersion { get; private set; }

        protected BaseContext(ExecutionType executionType)
        {
            ExecutionType = executionType;
        }

        public static void LogDebugTextConsole(string message)
        {
            System.Diagnostics.Debug.WriteLine(message);
        }

        /// <summary>
        /// Reads FixVersion from the build-info file in the ERP installation folder; leaves it null when the file
        /// or the installation is missing.
        /// </summary>
        protected void LoadSageFixVersion()
        {
            try
            {
                var installationPath = FolderProvider.GetSageInstallationPath();
                if (string.IsNullOrEmpty(installationPath)) return;

                var file = Path.Combine(installationPath, BUILDINFO_FILENAME);
                if (!File.Exists(file)) return;

                using (var stream = File.OpenRead(file))
                {
                    var buildInfo = (Models.SageBuildInfo.Main)new XmlSerializer(typeof(Models.SageBuildInfo.Main)).Deserialize(stream);
                    SageFixVersion = buildInfo?.FixVersion;
                }
            }
            catch (Exception ex)
            {
                LogDebugTextConsole($"LoadSageFixVersion: {ex.Message}");
            }
        }

        /// <summary>
        /// Major and minor of the fix version as connector key: "9.0.6.2" gives "90".
        /// </summary>
        protected string GetSageVersionNumberFromFixVersion(string fixVersion)
        {
            var parts = Regex.Matches(fixVersion ?? string.Empty, @"\d+").Cast<Match>().Select(m => m.Value).Take(2).ToList();
            if (parts.Count < 2) throw new ArgumentException($"Invalid fix version: {fixVersion}");
            return string.Concat(parts);
        }

        /// <summary>
        /// Highest available version that is not newer than the wanted one; null if all are newer.
        /// </summary>
        protected string GetHighestAvailableVersionMatch(string version, List<string> availableVersions)
        {
            var wanted = Plugins.PluginProvider.VersionValue(version);
            return availableVersions
                .Where(v => Plugins.PluginProvider.VersionValue(v) <= wanted)
                .OrderBy(v => Plugins.PluginProvider.VersionValue(v))
                .LastOrDefault();
        }

        /// <summary>
        /// The match if there is one, else the oldest available version newer than the wanted one.
        /// </summary>
        protected string GetNextClosestVersion(string match, string version, List<string> availableVersions)
        {
            if (match != null) return match;

            var wanted = Plugins.PluginProvider.VersionValue(version);
            return availableVersions
                .Where(v => Plugins.PluginProvider.VersionValue(v) > wanted)
                .OrderBy(v => Plugins.PluginProvider.VersionValue(v))
                .FirstOrDefault();
        }
    }
}
