/*
 * Moves processed files into a configured archive directory and removes them from their source.
 * Both entry points archive first, then delete what is left at the source. Archiving prunes
 * archive files whose last access is older than ArchivDays and then moves the new files in. When
 * no archive directory is configured, nothing is moved and the source files are simply deleted.
 */
using Desk.SageConnect.Core.Contracts;
using System;
using System.Linq;
using System.IO;

namespace Desk.SageConnect.Core.Provider
{
    public class ArchivProvider : LoggableProvider
    {

        /// <summary>
        /// The constructor is protected, so outside code builds instances through this factory.
        /// </summary>
        public static ArchivProvider Create(IArchivSettings settings, ILogProvider log)
        {
            return new ArchivProvider(settings, log);
        }

        private IArchivSettings _settings;

        protected ArchivProvider(IArchivSettings settings, ILogProvider log) : base(log)
        {
            _settings = settings;
        }

        public void Execute(string path)
        {
            Log.Debug("Archiviere: " + path);
            MoveDirectoryToArchiv(path);
            // Archiving the archive directory itself must not wipe it. MoveDirectoryToArchiv has
            // already skipped this case.
            if (path == _settings.ArchivDirectory) return;
            // Moved files are already gone from the folder. This deletes whatever remains, which
            // is every top-level file when no archive directory is set.
            Directory.GetFiles(path).ToList().ForEach(f => File.Delete(f));
        }

        public void ExecuteFile(string file)
        {
            Log.Debug($"Archiviere: " + file);
            MoveFileToArchiv(file);
            // The file is deleted only if it still exists and is not sitting in the archive
            // directory itself.
            if (File.Exists(file) && (string.IsNullOrWhiteSpace(_settings.ArchivDirectory) || Path.GetDirectoryName(file) != _settings.ArchivDirectory))
            {
                File.Delete(file);
            }
        }

        private void MoveDirectoryToArchiv(string path)
        {
            if (string.IsNullOrWhiteSpace(_settings.ArchivDirectory)) return;
            if (!Directory.Exists(_settings.ArchivDirectory))
            {
                Directory.CreateDirectory(_settings.ArchivDirectory);
            }
            if (path == _settings.ArchivDirectory)
            {
                return;
            }
            // Pruning uses last access time. With ArchivDays at 30, files not accessed in the last
            // 30 days are deleted. Only top-level files of path are then moved, and subdirectories
            // stay.
            Directory.GetFiles(_settings.ArchivDirectory).Select(f => new FileInfo(f)).Where(f => f.LastAccessTime < DateTime.Now.AddDays(_settings.ArchivDays * -1)).ToList().ForEach(f => f.Delete());
            Directory.GetFiles(path).ToList().ForEach(f => MoveFile(f, _settings.ArchivDirectory));
        }

        private void MoveFileToArchiv(string filename)
        {
            if (string.IsNullOrWhiteSpace(_settings.ArchivDirectory)) return;
            if (!Directory.Exists(_settings.ArchivDirectory))
            {
                Directory.CreateDirectory(_settings.ArchivDirectory);
            }
            if (Path.GetDirectoryName(filename) == _settings.ArchivDirectory)
            {
                return;
            }
            Directory.GetFiles(_settings.ArchivDirectory).Select(f => new FileInfo(f)).Where(f => f.LastAccessTime < DateTime.Now.AddDays(_settings.ArchivDays * -1)).ToList().ForEach(f => f.Delete());
            MoveFile(filename, _settings.ArchivDirectory);
        }

        private void MoveFile(string filename, string destination)
        {
            var fullname = Path.Combine(destination, Path.GetFileName(filename));
            if (File.Exists(fullname))
            {
                // On a name clash, the current tick count is inserted before the extension, so
                // report.csv becomes report<ticks>.csv.
                fullname = Path.Combine(destination, $"{Path.GetFileNameWithoutExtension(filename)}{DateTime.Now.Ticks}{Path.GetExtension(filename)}");
            }
            File.Move(filename, fullname);
        }
    }
}
