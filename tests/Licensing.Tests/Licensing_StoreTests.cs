/*
 * Checks that the licensing store refuses data that did not pass through its own handling. A
 * password hash written straight into the settings, with its last WriteValue argument false, reads
 * back as empty and does not validate. An offline licence file whose date segment lies one day in
 * the past is rejected with an expiry error. Each test restores the setting or deletes the file it
 * wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.UI;
using Desk.Essentials;
using Xunit;

namespace Licensing.Tests
{
    [Collection("Licensing registry")]
    public class Licensing_StoreTests
    {
        /// <summary>
        /// Writes a settings value as it stands, past the store's cipher.
        /// </summary>
        private class PlainSettingsWriter : RegistryProvider
        {
            public PlainSettingsWriter(ApplicationContext context) : base(context) { }

            /// <summary>
            /// Reaches the protected WriteValue of RegistryProvider through a subclass.
            /// </summary>
            public void Write(string name, string value) => WriteValue(@"Settings", name, value, false);
        }

        [Fact]
        public void PasswordHash_WrittenPastTheCipher_IsRefused()
        {
            var context = new ApplicationContext(null);
            var settings = new SettingsProvider(context);
            string old = settings.PasswordHash;
            try
            {
                new PlainSettingsWriter(context).Write("passwordHash", "geheim".ToMD5Hash());

                // The refused value is expected as string.Empty, not null.
                Assert.Equal(string.Empty, settings.PasswordHash);
                Assert.False(PasswordDialog.IsPasswordValid(context, "geheim"));
            }
            finally
            {
                settings.PasswordHash = string.IsNullOrEmpty(old) ? null : old;
            }
        }

        [Fact]
        public void OfflineLicense_WithExpiredDate_IsRefused()
        {
            var context = new ApplicationContext(null);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            // Each segment is encrypted on its own before the JSON is written, and the whole file
            // is encrypted again below, giving two layers.
            new OfflineLicense
            {
                LicenseSegment01 = "L-0001".EncryptString(),
                LicenseSegment02 = "FULLMODE".EncryptString(),
                LicenseSegment05 = "Licensing.Tests.Product".EncryptString(),
                LicenseSegment07 = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd").EncryptString(),
                LicenseSegment09 = "4711".EncryptString(),
                LicenseSegment11 = "Portal".EncryptString(),
                LicenseSegment13 = "signature".EncryptString()
            }.SerializeFileJson(path);
            path.EncryptFile();

            try
            {
                var errors = new List<string>();
                // Errors collect in the list; a refused licence comes back as null.
                var license = new OfflineLizenseProvider(context).ReadOfflineLicenseFromFile(path, errors);

                Assert.Null(license);
                // StartsWith allows further text after the expiry message.
                Assert.Contains(errors, e => e.StartsWith("die Lizenz ist abgelaufen"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
