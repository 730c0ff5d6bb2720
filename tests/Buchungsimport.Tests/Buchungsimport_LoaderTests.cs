/*
 * Provides a test double of IDeskPlugIn whose parse result can be swapped per test, and checks how
 * Loader sorts it by licence. Before each test the constructor copies this test assembly into
 * PlugIns under the base directory and clears the static list of unlicensed plug-ins. Each test
 * sets the static licence information first and then calls LoadPlugIns.
 */
using Desk.Buchungsimport.IPlugIn;
using Desk.Buchungsimport.PlugIn;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace Buchungsimport.Tests
{
    /// <summary>
    /// Test double of a booking-import plug-in; the loader finds it in this test assembly,
    /// copied into PlugIns/.
    /// </summary>
    public class Buchungsimport_TestPlugIn : IDeskPlugIn
    {
        public string Name => "Testdienstleister";
        public string Version => "1.0";
        public Image Icon => null;
        public object Settings { get; set; }
        /// <summary>
        /// Follows the runtime type of Settings; with no settings it is typeof(object).
        /// </summary>
        public Type SettingsType => Settings?.GetType() ?? typeof(object);
        public string TransactionIDFieldName { get; set; }

        /// <summary>
        /// By default the parse fails with StapelID -1; tests replace the delegate to return their
        /// own result.
        /// </summary>
        public Func<string, DateTime, ParseImportFileResult> Parse = (file, date) => new ParseImportFileResult { StapelID = -1 };
        public ParseImportFileResult ParseImportFile(string fileName, DateTime buchungsdatum) => Parse(fileName, buchungsdatum);
    }

    public class Buchungsimport_LoaderTests
    {
        public Buchungsimport_LoaderTests()
        {
            string plugIns = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns");
            Directory.CreateDirectory(plugIns);
            // Copying with overwrite lets the constructor run again for every test.
            File.Copy(typeof(Buchungsimport_TestPlugIn).Assembly.Location, Path.Combine(plugIns, "Buchungsimport.Tests.dll"), true);
            // The list is static and persists across tests, so it must be emptied before each one.
            Loader.UnlicensedPlugIns.Clear();
        }

        [Fact]
        public void LoadPlugIns_PlugInNotInLicenseFeatures_IsListedAsUnlicensedOnly()
        {
            // The only feature names another provider, not "Testdienstleister", so the plug-in
            // counts as unlicensed.
            Desk.Buchungsimport.Tools.License.LicInformation = new desk.LicensingSystem.License { Valid = true, Features = new List<string> { "AndererDienstleister" } };

            Loader.LoadPlugIns();

            Assert.Empty(Loader.DeskPlugIns);
            var unlicensed = Assert.Single(Loader.UnlicensedPlugIns);
            Assert.Equal("Testdienstleister", unlicensed.Name);
            Assert.Equal("1.0", unlicensed.Version);
        }

        [Fact]
        public void LoadPlugIns_WithoutLicense_ListsNoPlugIn()
        {
            Desk.Buchungsimport.Tools.License.LicInformation = null;

            Loader.LoadPlugIns();

            Assert.Empty(Loader.DeskPlugIns);
            Assert.Empty(Loader.UnlicensedPlugIns);
        }
    }
}
