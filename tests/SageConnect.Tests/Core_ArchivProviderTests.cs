/*
 * Checks the archive provider. A file handed to ExecuteFile is moved into the archive folder.
 * Archived files whose last access lies further back than ArchivDays are deleted. Running Execute
 * on the archive folder itself must leave its files there.
 */
using System;
using System.IO;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Xunit;

namespace SageConnect.Tests
{
    public class Core_ArchivProviderTests
    {
        [Fact]
        public void ExecuteFile_MovesFileAndDeletesArchivedFilesPastRetention()
        {
            var root = Path.Combine(Path.GetTempPath(), "Core_Archiv_" + Path.GetRandomFileName());
            var archiv = Path.Combine(root, "Archiv");
            Directory.CreateDirectory(archiv);
            var old = Path.Combine(archiv, "alt.xml");
            var recent = Path.Combine(archiv, "neu.xml");
            File.WriteAllText(old, "a");
            File.WriteAllText(recent, "b");
            // With ArchivDays 5, the file accessed 10 days ago is past retention and the one from
            // 2 days ago is not.
            File.SetLastAccessTime(old, DateTime.Now.AddDays(-10));
            File.SetLastAccessTime(recent, DateTime.Now.AddDays(-2));
            var file = Path.Combine(root, "export.xml");
            File.WriteAllText(file, "c");

            ArchivProvider.Create(new PluginSettings { ArchivDirectory = archiv, ArchivDays = 5 }, LogProvider.DefaultLogger).ExecuteFile(file);

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            Assert.False(File.Exists(file));
            // The moved file keeps its name and content in the archive.
            Assert.Equal("c", File.ReadAllText(Path.Combine(archiv, "export.xml")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void Execute_OnTheArchiveFolder_KeepsItsFiles()
        {
            var archiv = Path.Combine(Path.GetTempPath(), "Core_Archiv_" + Path.GetRandomFileName());
            Directory.CreateDirectory(archiv);
            File.WriteAllText(Path.Combine(archiv, "export.xml"), "c");

            // The archive folder is passed as the source, and its fresh file must neither move nor
            // be pruned.
            ArchivProvider.Create(new PluginSettings { ArchivDirectory = archiv, ArchivDays = 5 }, LogProvider.DefaultLogger).Execute(archiv);

            Assert.True(File.Exists(Path.Combine(archiv, "export.xml")));
            Directory.Delete(archiv, true);
        }
    }
}
