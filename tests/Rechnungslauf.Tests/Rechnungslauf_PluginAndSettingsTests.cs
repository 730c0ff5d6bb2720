/*
 * Checks the two plug-ins loaded from the build output by file path, and checks that the JSON
 * settings file round-trips its secrets encrypted. The plug-in test also fixes the outcome for a
 * wrong file name and for SendMail called before Init. The settings test writes a uniquely named
 * file into the settings folder and deletes it in every case.
 */
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Mail;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Plugins;
using Desk.AutomatischerRechnungslauf.Core.Printing;
using Desk.AutomatischerRechnungslauf.Core.Settings;
using System;
using System.IO;
using Xunit;

namespace Rechnungslauf.Tests
{
    public class Rechnungslauf_PluginAndSettingsTests
    {
        /// <summary>out/Rechnungslauf of this repo, as the build lays it out.</summary>
        static readonly string OutFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "out", "Rechnungslauf"));

        [Fact]
        public void Plugins_AreLoadedByTheirFileNames()
        {
            // Loading resolves the concrete type inside the named DLL; the assertions pin the
            // exact implementing type names.
            var mail = GenericPluginLoader<IMail>.LoadPlugin(Path.Combine(OutFolder, "Plugins", "Desk.AutomatischerRechnungslauf.Core.Mail.dll"));
            var print = GenericPluginLoader<IPrint>.LoadPlugin(Path.Combine(OutFolder, "Plugins", "Desk.AutomatischerRechnungslauf.Core.Print.dll"));

            Assert.Equal("Desk.AutomatischerRechnungslauf.Core.Mail.MailSender", mail.GetType().FullName);
            Assert.Equal("Desk.AutomatischerRechnungslauf.Core.Print.Printing", print.GetType().FullName);
            // A path naming a DLL that is not in the Plugins folder fails with
            // FileNotFoundException rather than returning null.
            Assert.Throws<FileNotFoundException>(() => GenericPluginLoader<IMail>.LoadPlugin(Path.Combine(OutFolder, "Plugins", "Desk.AutomatischerRechnungslauf.Mail.dll")));
            // The mail plug-in refuses to send before Init, wrapping the cause.
            Assert.Equal("Senden der E-Mail fehlgeschlagen.", Assert.Throws<Exception>(() => mail.SendMail(new System.Collections.Generic.List<string> { "a@b.de" }, null, null, "s", "b", "x.pdf")).Message);
        }

        [Fact]
        public void Settings_SecretsRoundTripEncryptedThroughTheFile()
        {
            // A GUID in the name keeps this file apart from a real ServiceSettings.json and from
            // other runs.
            var file = $"Test_{Guid.NewGuid():N}.json";
            var provider = JsonSettingsProvider<ServiceSettings>.Create(file);
            var path = Path.Combine(FolderProvider.GetSettingsFolder(), file);
            try
            {
                Assert.True(File.Exists(path));   // created with defaults
                // Secrets are stored as Encrypt results, so after Save the plaintext must not
                // appear anywhere in the file.
                provider.Settings.LoginSettings.Password = provider.Encrypt("Geheim!1");
                provider.Settings.MailSettings.SMTPPassword = provider.Encrypt("smtp-pw");
                provider.Save();
                Assert.DoesNotContain("Geheim!1", File.ReadAllText(path));

                // A second Create reads the saved file back, so the decrypted values prove the
                // round trip through the file, not the first provider's state.
                var reloaded = JsonSettingsProvider<ServiceSettings>.Create(file);
                Assert.Equal("Geheim!1", reloaded.Decrypt(reloaded.Settings.LoginSettings.Password));
                Assert.Equal("smtp-pw", reloaded.Decrypt(reloaded.Settings.MailSettings.SMTPPassword));
                // A secret that was never set decrypts to null.
                Assert.Null(reloaded.Decrypt(reloaded.Settings.MailSettings.GraphClientSecret));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
