/*
 * Checks the local folder provider. Uploads copy a file into the configured folder, under a given
 * name or its own, replacing a file already there and leaving the source in place. Downloads move
 * only names matching the regular expression filter into a per-task folder under the user data
 * folder. The download case runs in a separate application domain started by Core_Host. The tests
 * belong to the Statistics collection, so they do not run in parallel with other tests of that
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Xunit;

namespace SageConnect.Tests
{
    [Collection("Statistics")]
    public class Core_LocalFileProviderTests
    {
        private static string NewFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "Core_LocalFile_" + Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void UploadFile_CopiesUnderTheDestinationNameReplacingAnOlderFile()
        {
            var target = NewFolder();
            File.WriteAllText(Path.Combine(target, "Export.csv"), "alt");
            // The source sits in another folder under a different name, so the test can tell the
            // destination name was used.
            var source = Path.Combine(NewFolder(), "tmp123.csv");
            File.WriteAllText(source, "neu");

            LocalFileProvider.Create(1, new PluginSettings { LocalDirectory = target }, new Core_TestFramework(), LogProvider.DefaultLogger)
                .UploadFile(source, "Export.csv");

            Assert.Equal("neu", File.ReadAllText(Path.Combine(target, "Export.csv")));
            // Nothing appears under the source name, and the source file stays where it was.
            Assert.False(File.Exists(Path.Combine(target, "tmp123.csv")));
            Assert.True(File.Exists(source));
            Directory.Delete(target, true);
            Directory.Delete(Path.GetDirectoryName(source), true);
        }

        [Fact]
        public void UploadFile_UnderItsOwnName_ArrivesInTheFolder()
        {
            var target = NewFolder();
            var source = Path.Combine(NewFolder(), "Export.csv");
            File.WriteAllText(source, "neu");

            LocalFileProvider.Create(1, new PluginSettings { LocalDirectory = target }, new Core_TestFramework(), LogProvider.DefaultLogger).UploadFile(source);

            Assert.Equal("neu", File.ReadAllText(Path.Combine(target, "Export.csv")));
            Directory.Delete(target, true);
            Directory.Delete(Path.GetDirectoryName(source), true);
        }

        [Fact]
        public void DownloadAllFiles_MovesOnlyFilesMatchingTheFilterIntoTheTaskFolder()
        {
            var source = NewFolder();
            File.WriteAllText(Path.Combine(source, "auftrag1.XML"), "1");
            File.WriteAllText(Path.Combine(source, "liesmich.txt"), "2");
            var host = Path.Combine(Path.GetTempPath(), "Core_LocalFile_" + Path.GetRandomFileName());
            // The provider runs in the new domain, where ApplicationData.UserDataFolder is
            // resolved; the result path is read there and handed back.
            var domain = Core_Host.Start(host);
            try
            {
                // Values cross the domain boundary through SetData and GetData. The callback
                // cannot capture locals, because a capturing lambda needs a closure object the
                // other domain cannot receive.
                domain.SetData("source", source);
                domain.DoCallBack(() =>
                {
                    // The filter matches the upper-case .XML name too, so matching ignores case.
                    var settings = new PluginSettings { LocalDirectory = (string)AppDomain.CurrentDomain.GetData("source"), LocalFileNameFilter = @"\.xml$" };
                    LocalFileProvider.Create(9871, settings, new Core_TestFramework(), LogProvider.DefaultLogger).DownloadAllFiles();
                    // Files land in Download/<task id> under the user data folder, here task 9871.
                    AppDomain.CurrentDomain.SetData("download", Path.Combine(ApplicationData.UserDataFolder, "Download", "9871"));
                });

                var download = (string)domain.GetData("download");
                Assert.Equal(new[] { "auftrag1.XML" }, Directory.GetFiles(download).Select(Path.GetFileName).ToArray());
                // Only the matching file left the source; the text file is still there.
                Assert.Equal(new[] { "liesmich.txt" }, Directory.GetFiles(source).Select(Path.GetFileName).ToArray());
                Directory.Delete(download, true);
                Directory.Delete(source, true);
            }
            finally
            {
                // The domain is unloaded before the host folder is deleted, even when an assertion
                // failed.
                AppDomain.Unload(domain);
                Directory.Delete(host, true);
            }
        }
    }
}
