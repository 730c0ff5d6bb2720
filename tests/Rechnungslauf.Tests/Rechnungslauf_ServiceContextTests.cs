using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Service;
using Desk.Essentials;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Rechnungslauf.Tests
{
    /// <summary>
    /// What the service's Main does behind the licence check, in the out/ layout: the context loads settings,
    /// the plug-ins by file name and the connector from SageConnector/, logs in through the ERP stand-in, and
    /// the scheduler reaches the database, which is not on this machine.
    /// </summary>
    [Collection("Rechnungslauf_Clock")]
    public class Rechnungslauf_ServiceContextTests
    {
        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        }

        [Fact]
        public void Context_LoadsPluginsAndConnector_SchedulerRunsUpToTheDatabase()
        {
            var outFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "out", "Rechnungslauf");
            CopyFolder(Path.Combine(outFolder, "Plugins"), FolderProvider.GetPlugInPath());
            CopyFolder(Path.Combine(outFolder, "SageConnector"), FolderProvider.GetSageConnectorPath());
            var settings = new ServiceSettings();
            settings.LoginSettings = new SageLoginSettings { Database = "OLDemo", Username = "sa", Password = "pw".EncryptString(), MandantId = 1 };
            settings.PrintSettings.ApplicationServerEndpoint = $"http://127.0.0.1:{Rechnungslauf_Net.FreePort()}";
            Directory.CreateDirectory(FolderProvider.GetSettingsFolder());
            File.WriteAllText(Path.Combine(FolderProvider.GetSettingsFolder(), "ServiceSettings.json"), settings.SerializeJson());

            var context = ServiceContext.Create();
            Assert.Equal("Desk.AutomatischerRechnungslauf.Core.Mail.MailSender", context.MailSender.GetType().FullName);
            Assert.Equal("Desk.AutomatischerRechnungslauf.Core.Print.Printing", context.Printer.GetType().FullName);
            Assert.EndsWith("/contexts/OLDemo;1", context.SageReportClient.ApplicationServerEndpoint);

            var connector = context.GetNewLoggedInSageConnector();
            Assert.Equal("Desk.AutomatischerRechnungslauf.SageConnector._90.SageConnector", connector.GetType().FullName);
            Assert.Equal(1, connector.MandantId);

            using (var scheduler = new ServiceScheduler(context.Log, connector))
            {
                scheduler.RunOnce();   // the tasks query fails; the scheduler finds no jobs
                Assert.Empty(scheduler._jobsToday);
                var error = Assert.ThrowsAny<Exception>(() => scheduler.StartTask(5));
                Assert.Contains("GetQueryData failed", error.Message);
            }
        }
    }
}
