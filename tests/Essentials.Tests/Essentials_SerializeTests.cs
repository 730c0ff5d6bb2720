/*
 * Checks the JSON and XML serialization extensions: a file round trip writes compact JSON without
 * JsonIgnore properties, a missing file reads as null, and in-memory JSON and XML round trips keep
 * the values.
 */
using System;
using System.IO;
using Desk.Essentials;
using Newtonsoft.Json;
using Xunit;

namespace Essentials.Tests
{
    public class Essentials_SerializeTests
    {
        public class Settings
        {
            public string Version { get; set; }
            public int Port { get; set; }
            [JsonIgnore]
            public string Password { get; set; }
        }

        [Fact]
        public void FileJson_RoundTrip_IsCompact_And_SkipsJsonIgnore()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            try
            {
                new Settings { Version = "2", Port = 8080, Password = "geheim" }.SerializeFileJson(path);

                string text = File.ReadAllText(path);
                // Compact output has no space after the colon, so indented JSON would fail this
                // check.
                Assert.Contains("\"Version\":\"2\"", text);
                Assert.DoesNotContain("geheim", text);

                Settings back = path.DeserializeFileJson<Settings>();
                Assert.Equal(8080, back.Port);
                // The ignored Password is never written, so it reads back as null.
                Assert.Null(back.Password);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DeserializeFileJson_MissingFile_GivesNull()
        {
            // A file that does not exist is expected to give null rather than throw.
            Assert.Null(SerializeExtensions.DeserializeFileJson<Settings>(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json")));
        }

        [Fact]
        public void Json_And_Xml_RoundTrip_Through_Deserialize()
        {
            Settings item = new Settings { Version = "3", Port = 1 };

            Settings json = item.SerializeJson().Deserialize<Settings>(SerializationFormat.Json);
            Assert.Equal("3", json.Version);
            Assert.Equal(1, json.Port);
            Settings xml = item.SerializeXML().DeserializeXML<Settings>();
            Assert.Equal("3", xml.Version);
            Assert.Equal(1, xml.Port);
        }
    }
}
