/*
 * Tests ServiceSettings.Load and Save against Configuration.json in a fresh temporary folder. The
 * three cases are a round trip of the connection list, reading an indented file in the version-2
 * layout, and converting an old single-connection file. Load on the empty folder in the first test
 * still returns settings that Save can write. Each test deletes its folder at the end.
 */
using System.Collections.Generic;
using System.IO;
using Desk.Essentials;
using Desk.SageConnect.Core.Models;
using Xunit;

namespace SageConnect.Tests
{
    public class Core_ServiceSettingsTests
    {
        /// <summary>
        /// Each test gets its own empty folder under the temp path, so no two tests share a
        /// Configuration.json.
        /// </summary>
        private static string NewFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "Core_ServiceSettings_" + Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void Save_ThenLoad_KeepsConnectionsAndStoresPasswordEncrypted()
        {
            var folder = NewFolder();
            var settings = ServiceSettings.Load(folder);
            settings.ServiceKey = "Nacht";
            settings.ClientConnections = new List<ClientConnectionServiceSettings>
            {
                new ClientConnectionServiceSettings { Active = true, Database = "OLDemo", MandantId = 123, User = "sa", Password = "geheim" }
            };
            settings.Save();

            var text = File.ReadAllText(Path.Combine(folder, "Configuration.json"));
            // The password is written encrypted, so its plain text must not appear anywhere in the
            // file.
            Assert.DoesNotContain("geheim", text);

            var loaded = ServiceSettings.Load(folder);
            Assert.Equal("Nacht", loaded.ServiceKey);
            var connection = Assert.Single(loaded.ClientConnections);
            // MandantId is a short, so the expected value is cast for the tuple comparison to
            // match.
            Assert.Equal(("OLDemo", (short)123, "sa", "geheim"), (connection.Database, connection.MandantId, connection.User, connection.Password));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Load_IndentedNewFormat_KeepsConnections()
        {
            var folder = NewFolder();
            // The password is given as EncryptString output, the form Load decrypts, and the line
            // breaks and indentation check that Load accepts formatted JSON.
            File.WriteAllText(Path.Combine(folder, "Configuration.json"), "{\n  \"Version\": \"2\",\n  \"ClientConnections\": [ { \"Database\": \"OLDemo\", \"Password\": \"" + "geheim".EncryptString() + "\" } ]\n}");

            var connection = Assert.Single(ServiceSettings.Load(folder).ClientConnections);

            Assert.Equal(("OLDemo", "geheim"), (connection.Database, connection.Password));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Load_OldFormat_BecomesOneActiveConnectionAndIsRewritten()
        {
            var folder = NewFolder();
            var file = Path.Combine(folder, "Configuration.json");
            // In the old layout the connection fields sit at the top level and there is no
            // Version; Load turns them into a single active connection.
            File.WriteAllText(file, "{\"ServiceType\":0,\"Port\":8080,\"Host\":\"localhost\",\"Database\":\"OLDemo\",\"Mandant\":\"Demo\",\"MandantId\":2,"
                + "\"User\":\"sa\",\"Password\":\"" + "alt".EncryptString() + "\",\"MaxUserRequestPerSecond\":0,\"ServiceKey\":\"Alt\"}");

            var loaded = ServiceSettings.Load(folder);

            var connection = Assert.Single(loaded.ClientConnections);
            Assert.True(connection.Active);
            Assert.Equal(("OLDemo", "Demo", (short)2, "alt"), (connection.Database, connection.Mandant, connection.MandantId, connection.Password));
            // A stored MaxUserRequestPerSecond of 0 comes back as 2.
            Assert.Equal((8080, 2, "Alt"), (loaded.Port, loaded.MaxUserRequestPerSecond, loaded.ServiceKey));
            // Load rewrites the file in the new layout, which is marked by Version 2.
            Assert.Contains("\"Version\":\"2\"", File.ReadAllText(file));
            Directory.Delete(folder, true);
        }
    }
}
