/*
 * Moves files between the local machine and a remote server over plain FTP with FluentFTP or SFTP
 * with SSH.NET, choosing the protocol on each public call from the SFTP flag in the injected
 * settings. Each public method hands off to a protocol-specific private method that opens its own
 * client, connects, works in the configured subdirectory, disconnects, and after uploads and
 * downloads records a usage count through StatisticsProvider. Uploads send a file under its local
 * base name and rename it on the server afterwards. Downloads stage files in a random temporary
 * folder under the task's download folder and move them up only after the session has ended. The
 * settings object is shared state, because several methods write a default port back into it when
 * none is set.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.Statistics.External;
using FluentFTP;
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Desk.SageConnect.Core.Provider
{
    /// <summary>
    /// Instances come from Create or from a subclass, since the constructor is protected; Log,
    /// Framework and ClientId used below are inherited members.
    /// </summary>
    public class FTPProvider : FrameworkProvider
    {
        /// <summary>
        /// Holds the connection data, protocol flag, directories and name filter; its FTPPort is
        /// assigned 21 or 22 by several methods below when it is zero or negative.
        /// </summary>
        private IFTPServerSettings _settings;
        /// <summary>
        /// Used only to name the local download folder, Download\&lt;taskId&gt; under the user data
        /// folder.
        /// </summary>
        private int _taskId;

        public static FTPProvider Create(int taskId, IFTPServerSettings settings, IFramework framework, ILogProvider log)
        {
            return new FTPProvider(taskId, settings, framework, log);
        }

        protected FTPProvider(int taskId, IFTPServerSettings settings, IFramework framework, ILogProvider log) : base(framework, log)
        {
            this._settings = settings;
            this._taskId = taskId;
        }

        /// <summary>
        /// Keeps the local base name on the server: C:\out\r.xml is stored as r.xml and no rename
        /// follows.
        /// </summary>
        public void UploadFile(string filename)
        {
            UploadFile(filename, Path.GetFileName(filename));
        }

        /// <summary>
        /// The destination is a plain name relative to the configured subdirectory; an empty or
        /// whitespace value keeps the local base name.
        /// </summary>
        public void UploadFile(string filename, string destinationname)
        {
            if (_settings.SFTP)
            {
                UploadFileSFTP(filename, destinationname);
            }
            else
            {
                UploadFileFTP(filename, destinationname);
            }
        }

        /// <summary>
        /// Keys are local paths and values are remote names; all entries share one connection, and
        /// the statistics entry afterwards counts 1 for the whole batch, not one per file.
        /// </summary>
        public void UploadFiles(Dictionary<string, string> filenames)
        {
            if (_settings.SFTP)
            {
                UploadFilesSFTP(filenames);
            }
            else
            {
                UploadFilesFTP(filenames);
            }
        }

        /// <summary>
        /// Opens one SSH.NET session for a single file, and checks the connection flag after
        /// Connect before any transfer.
        /// </summary>
        private void UploadFileSFTP(string filename, string destinationname)
        {
            Log.Debug("Starte sftp upload...");
            try
            {
                // Port 22 is written back into the settings when none is configured, so later
                // calls on the same settings see it.
                if (_settings.FTPPort <= 0)
                {
                    _settings.FTPPort = 22;
                }

                using (SftpClient client = new SftpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
                {
                    client.Connect();
                    // When Connect returns without a connection, the method only logs an error and
                    // returns normally, and nothing is uploaded.
                    if (client.IsConnected)
                    {
                        Log.Debug("FTP-Client verbunden");
                        if (!string.IsNullOrWhiteSpace(_settings.FTPSubDirectory))
                        {
                            // The upload, exists check, delete and rename below all use names
                            // relative to this directory.
                            client.ChangeDirectory(_settings.FTPSubDirectory);
                        }

                        using (FileStream fs = new FileStream(filename, FileMode.Open))
                        {
                            client.BufferSize = 4 * 1024; // bypass Payload error large files
                            Log.Debug("Übertrage Datei...");
                            // The file first lands under its local base name and is renamed
                            // afterwards: local C:\out\r.tmp with destination r.xml is uploaded as
                            // r.tmp, an existing r.xml is deleted, then r.tmp becomes r.xml.
                            client.UploadFile(fs, Path.GetFileName(filename));
                            if (!string.IsNullOrWhiteSpace(destinationname) && destinationname != Path.GetFileName(filename))
                            {
                                Log.Debug("Benenne Datei um");
                                // The existing target is removed first so the rename meets a free
                                // name.
                                if (client.Exists(destinationname))
                                {
                                    Log.Warning($"Datei: '{destinationname}' bereits vorhanden. Datei wird gelöscht.");
                                    client.DeleteFile(destinationname);
                                }

                                client.RenameFile(Path.GetFileName(filename), destinationname);
                            }
                        }

                        client.Disconnect();
                        Log.Debug("Upload abgeschlossen");

                        // Any exception while recording statistics is discarded, so a finished
                        // upload is not reported as failed because of the statistics call.
                        try
                        {
                            StatisticsProvider
                                .Create(Framework.SageCustomerId, this.ClientId)
                                .Add(DateTime.Now
                                    , "SFTP"
                                    , "Upload"
                                    , 1);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        Log.Error("FTP-Client verbindung fehlgeschlagen");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// FluentFTP counterpart of UploadFileSFTP, with the same upload-then-rename sequence and
        /// statistics tagged FTP.
        /// </summary>
        private void UploadFileFTP(string filename, string destinationname)
        {
            Log.Debug("Starte ftp upload...");
            try
            {
                using (FtpClient client = new FtpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
                {
                    client.Connect();
                    if (!string.IsNullOrWhiteSpace(_settings.FTPSubDirectory))
                    {
                        client.SetWorkingDirectory(_settings.FTPSubDirectory);
                    }
                    client.RetryAttempts = 3;
                    Log.Debug("Übertrage Datei...");
                    // FtpRemoteExists.Overwrite replaces a remote file that already has the local
                    // base name; false means no remote directories are created, and no
                    // verification follows the transfer.
                    client.UploadFile(filename, Path.GetFileName(filename), FtpRemoteExists.Overwrite, false, FtpVerify.None, null);
                    if (!string.IsNullOrWhiteSpace(destinationname) && destinationname != Path.GetFileName(filename))
                    {
                        Log.Debug("Benenne Datei um");
                        // FileExists and DeleteFile clear the target name so Rename does not run
                        // into an existing file.
                        if (client.FileExists(destinationname))
                        {
                            Log.Warning($"Datei: '{destinationname}' bereits vorhanden. Datei wird gelöscht.");
                            client.DeleteFile(destinationname);
                        }

                        client.Rename(Path.GetFileName(filename), destinationname);
                    }
                    client.Disconnect();
                    Log.Debug("Upload abgeschlossen");
                    try
                    {
                        StatisticsProvider
                            .Create(Framework.SageCustomerId, this.ClientId)
                            .Add(DateTime.Now
                                , "FTP"
                                , "Upload"
                                , 1);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Batch variant of UploadFileSFTP that opens one session for every entry of the
        /// dictionary.
        /// </summary>
        private void UploadFilesSFTP(Dictionary<string, string> filenames)
        {
            Log.Debug("Starte sftp upload...");
            try
            {
                if (_settings.FTPPort <= 0)
                {
                    _settings.FTPPort = 22;
                }

                using (SftpClient client = new SftpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
                {
                    client.Connect();
                    if (client.IsConnected)
                    {
                        Log.Debug("FTP-Client verbunden");
                        if (!string.IsNullOrWhiteSpace(_settings.FTPSubDirectory))
                        {
                            client.ChangeDirectory(_settings.FTPSubDirectory);
                        }

                        // Each entry is uploaded and renamed before the next one starts; an
                        // exception on any file ends the loop and skips the remaining entries, the
                        // disconnect call and the statistics entry.
                        foreach (var file in filenames)
                        {
                            string destinationname = file.Value;
                            string filename = file.Key;

                            using (FileStream fs = new FileStream(filename, FileMode.Open))
                            {
                                client.BufferSize = 4 * 1024; // bypass Payload error large files
                                Log.Debug($"Übertrage Datei {destinationname}...");
                                client.UploadFile(fs, Path.GetFileName(filename));
                                if (!string.IsNullOrWhiteSpace(destinationname) && destinationname != Path.GetFileName(filename))
                                {
                                    Log.Debug("Benenne Datei um");
                                    if (client.Exists(destinationname))
                                    {
                                        Log.Warning($"Datei: '{destinationname}' bereits vorhanden. Datei wird gelöscht.");
                                        client.DeleteFile(destinationname);
                                    }

                                    client.RenameFile(Path.GetFileName(filename), destinationname);
                                }
                            }
                        }

                        client.Disconnect();
                        Log.Debug("Upload abgeschlossen");

                        try
                        {
                            StatisticsProvider
                                .Create(Framework.SageCustomerId, this.ClientId)
                                .Add(DateTime.Now
                                    , "SFTP"
                                    , "Upload"
                                    , 1);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        Log.Error("FTP-Client verbindung fehlgeschlagen");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void UploadFilesFTP(Dictionary<string, string> filenames)
        {
            Log.Debug("Starte ftp upload...");
            try
            {
                using (FtpClient client = new FtpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
                {
                    client.Connect();
                    if (!string.IsNullOrWhiteSpace(_settings.FTPSubDirectory))
                    {
                        client.SetWorkingDirectory(_settings.FTPSubDirectory);
                    }
                    client.RetryAttempts = 3;

                    // Same per-entry upload-then-rename sequence as the SFTP batch, over a single
                    // FTP session.
                    foreach (var file in filenames)
                    {
                        string destinationname = file.Value;
                        string filename = file.Key;

                        Log.Debug($"Übertrage Datei {destinationname}...");
                        client.UploadFile(filename, Path.GetFileName(filename), FtpRemoteExists.Overwrite, false, FtpVerify.None, null);
                        if (!string.IsNullOrWhiteSpace(destinationname) && destinationname != Path.GetFileName(filename))
                        {
                            Log.Debug("Benenne Datei um");
                            if (client.FileExists(destinationname))
                            {
                                Log.Warning($"Datei: '{destinationname}' bereits vorhanden. Datei wird gelöscht.");
                                client.DeleteFile(destinationname);
                            }

                            client.Rename(Path.GetFileName(filename), destinationname);
                        }
                    }
                    client.Disconnect();
                    Log.Debug("Upload abgeschlossen");
                    try
                    {
                        StatisticsProvider
                            .Create(Framework.SageCustomerId, this.ClientId)
                            .Add(DateTime.Now
                                , "FTP"
                                , "Upload"
                                , 1);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Downloads every matching file from the configured subdirectory into the task's download
        /// folder; the result exists only on disk, nothing is returned.
        /// </summary>
        public void DownloadAllFiles()
        {
            if (_settings.SFTP)
            {
                DownloadAllFileSFTP();
            }
            else
            {
                DownloadAllFilesFTP();
            }
        }

        private void DownloadAllFilesFTP()
        {
            Log.Debug("Starte ftp download...");
            // Files are staged in a random subfolder of Download\<taskId> and moved up only after
            // the session closes, so the task folder receives them at the end rather than during
            // the transfer.
            string localDownloadPath = Path.Combine(ApplicationData.UserDataFolder, "Download", this._taskId.ToString());
            string tempFolder = Path.GetRandomFileName();
            string temporaryDownloadPath = Path.Combine(localDownloadPath, tempFolder);
            Log.Debug("Local download path: " + temporaryDownloadPath);

            if (!Directory.Exists(temporaryDownloadPath))
            {
                Directory.CreateDirectory(temporaryDownloadPath);
            }
            try
            {
                int downloadedFiles = 0;
                if (_settings.FTPPort <= 0)
                {
                    // Port 21 is written back into the settings when unset, the same as in
                    // GetFilesFTP.
                    _settings.FTPPort = 21;
                }

                using (FtpClient client = new FtpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
                {
                    client.Connect();
                    client.RetryAttempts = 3;
                    // Only this one directory is listed; the filter below keeps plain files whose
                    // names match the wildcard mask, so subfolders are never entered.
                    FtpListItem[] items = client.GetListing(_settings.FTPSubDirectory);

                    // Remembers the local copies so the archive step re-uploads exactly the files
                    // taken in this run.
                    List<string> downloadedLocalNames = new List<string>();

                    foreach (var file in items.Where(f => f.Type == FtpFileSystemObjectType.File && FitsMask(f.Name, _settings.FTPFileNameFilter)))
                    {
                        downloadedLocalNames.Add(Path.Combine(temporaryDownloadPath, file.Name));
                        // The temporary folder is new, so the Append mode normally finds no local
                        // file to append to; with FTPDeleteFiles set, each remote file is deleted
                        // right after its own download, before the archive step runs.
                        client.DownloadFile(Path.Combine(temporaryDownloadPath, file.Name), file.FullName, FtpLocalExists.Append, FtpVerify.None, null);
                        if (_settings.FTPDeleteFiles)
                        {
                            client.DeleteFile(file.FullName);
                        }

                        downloadedFiles++;
                    }

                    // Archiving re-uploads the local copies to FTPArchiveDirectory on the same
                    // server; it runs only when that setting is non-blank and only after all
                    // downloads.
                    if (!string.IsNullOrWhiteSpace(_settings.FTPArchiveDirectory))
                    {
                        foreach (var file in downloadedLocalNames)
                        {
                            Log.Debug($"Kopiere in Archiv: {file}");
                            // The archive name appends the tick count to the full name and then
                            // repeats the extension. For example, "a.csv" becomes
                            // "a.csv_<ticks>.csv", so repeated downloads of the same name do not
                            // collide. The remote path is joined with "/", not the local separator.
                            client.UploadFile(file, _settings.FTPArchiveDirectory + "/" + Path.GetFileName(file) + "_" + DateTime.Now.Ticks.ToString() + Path.GetExtension(file), FtpRemoteExists.Overwrite, false, FtpVerify.None, null);
                        }
                    }

                    client.Disconnect();
                }

                try
                {
                    // Statistics are recorded only when at least one file arrived, with the file
                    // count as the amount.
                    if (downloadedFiles > 0)
                    {
                        StatisticsProvider
                        .Create(Framework.SageCustomerId, this.ClientId)
                        .Add(DateTime.Now
                            , "FTP"
                            , "Download"
                            , downloadedFiles);
                    }
                }
                catch (Exception)
                {

                }

                // Moves each staged file into Download\<taskId>, deleting a same-named file there
                // first because File.Move throws when the target exists, so a newer download
                // replaces an older one of the same name.
                Directory.GetFiles(temporaryDownloadPath).ToList().ForEach(file =>
                {
                    if (File.Exists(Path.Combine(localDownloadPath, Path.GetFileName(file))))
                    {
                        File.Delete(Path.Combine(localDownloadPath, Path.GetFileName(file)));
                    }
                    File.Move(file, Path.Combine(localDownloadPath, Path.GetFileName(file)));
                });

                // This non-recursive delete works because every file was moved out above; if any
                // earlier step throws, the temporary folder and its files stay on disk.
                Directory.Delete(temporaryDownloadPath);
                Log.Debug("Download abgeschlossen");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same staging, filtering, deletion, archiving and move steps as
        /// DownloadAllFilesFTP, over SSH.NET with 22 as the default port.
        /// </summary>
        private void DownloadAllFileSFTP()
        {
            Log.Debug("Starte fstp download...");
            string localDownloadPath = Path.Combine(ApplicationData.UserDataFolder, "Download", this._taskId.ToString());
            string tempFolder = Path.GetRandomFileName();
            string temporaryDownloadPath = Path.Combine(localDownloadPath, tempFolder);
            Log.Debug("Local download path: " + temporaryDownloadPath);

            if (!Directory.Exists(temporaryDownloadPath))
            {
                Directory.CreateDirectory(temporaryDownloadPath);
            }
            try
            {
                int downloadedFiles = 0;
                if (_settings.FTPPort <= 0)
                {
                    _settings.FTPPort = 22;
                }

                using (SftpClient client = new SftpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
                {
                    client.Connect();
                    // Without a connection nothing is downloaded, the count stays 0, and the still
                    // empty temporary folder is removed below.
                    if (client.IsConnected)
                    {
                        var files = client.ListDirectory(_settings.FTPSubDirectory);

                        List<string> downloadedLocalNames = new List<string>();

                        // IsRegularFile drops directory entries and anything else that is not a
                        // regular file before the name mask is tested.
                        foreach (var file in files.Where(f => f.Attributes.IsRegularFile && FitsMask(f.Name, _settings.FTPFileNameFilter)))
                        {
                            downloadedLocalNames.Add(Path.Combine(temporaryDownloadPath, file.Name));
                            // File.Create makes the local copy, truncating it if it exists; the
                            // count rises only after the stream download has returned.
                            using (Stream fileStream = System.IO.File.Create(Path.Combine(temporaryDownloadPath, file.Name)))
                            {
                                client.DownloadFile(file.FullName, fileStream);
                                downloadedFiles++;
                            }

                            if (_settings.FTPDeleteFiles)
                            {
                                client.DeleteFile(file.FullName);
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(_settings.FTPArchiveDirectory))
                        {
                            foreach (var file in downloadedLocalNames)
                            {
                                Log.Debug($"Kopiere in Archiv: {file}");
                                using (FileStream fs = new FileStream(file, FileMode.Open))
                                {
                                    // Uses the same archive naming as the FTP path: base name,
                                    // underscore, ticks, then the extension again.
                                    client.UploadFile(fs, _settings.FTPArchiveDirectory + "/" + Path.GetFileName(file) + "_" + DateTime.Now.Ticks.ToString() + Path.GetExtension(file));
                                }
                            }
                        }

                        client.Disconnect();
                    }
                }

                try
                {
                    if (downloadedFiles > 0)
                    {
                        StatisticsProvider
                        .Create(Framework.SageCustomerId, this.ClientId)
                        .Add(DateTime.Now
                            , "SFTP"
                            , "Download"
                            , downloadedFiles);
                    }
                }
                catch (Exception)
                {

                }

                Directory.GetFiles(temporaryDownloadPath).ToList().ForEach(file =>
                {
                    if (File.Exists(Path.Combine(localDownloadPath, Path.GetFileName(file))))
                    {
                        File.Delete(Path.Combine(localDownloadPath, Path.GetFileName(file)));
                    }
                    File.Move(file, Path.Combine(localDownloadPath, Path.GetFileName(file)));
                });

                Directory.Delete(temporaryDownloadPath);
                Log.Debug("Download abgeschlossen");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns a wildcard mask into an anchored, case-insensitive regex, where a dot is literal,
        /// * matches any run and ? matches one character; for example, *.csv becomes ^.*[.]csv$,
        /// which matches REPORT.CSV but not report.csv.bak.
        /// </summary>
        private bool FitsMask(string file, string pattern)
        {
            if (string.IsNullOrWhiteSpace(file))
            {
                return false;
            }

            // An empty mask or a lone * accepts every non-empty name.
            if (string.IsNullOrWhiteSpace(pattern) || pattern == "*")
            {
                return true;
            }

            Regex rx = new Regex("^" + pattern.Replace(".", "[.]").Replace("*", ".*").Replace("?", ".") + "$"
            , RegexOptions.IgnoreCase);

            return rx.IsMatch(file);
        }

        /// <summary>
        /// Lists the names, not full paths, of plain files in the configured subdirectory; the name
        /// mask is not applied, and nothing is downloaded or counted in statistics.
        /// </summary>
        public List<string> GetFiles()
        {
            if (!_settings.SFTP)
            {
                return GetFilesFTP();
            }
            else
            {
                return GetFilesSFTP();
            }
        }

        /// <summary>
        /// The default port of 21 is written into the settings, as in DownloadAllFilesFTP.
        /// </summary>
        private List<string> GetFilesFTP()
        {
            List<string> files = new List<string>();
            Log.Debug("Starte Verbindungsaufbau...");
            if (_settings.FTPPort <= 0)
            {
                _settings.FTPPort = 21;
            }

            using (FtpClient client = new FtpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
            {
                client.Connect();
                client.RetryAttempts = 3;
                FtpListItem[] items = client.GetListing(_settings.FTPSubDirectory);
                // A null listing leaves the list empty.
                if (items != null)
                {
                    if (items.Any(f => f.Type == FtpFileSystemObjectType.File))
                    {
                        files.AddRange(items.Where(f => f.Type == FtpFileSystemObjectType.File).Select(ftpFile => ftpFile.Name));
                    }
                }

                client.Disconnect();
            }

            return files;
        }

        private List<string> GetFilesSFTP()
        {
            List<string> files = new List<string>();
            Log.Debug("Starte Verbindungsaufbau...");
            if (_settings.FTPPort <= 0)
            {
                _settings.FTPPort = 22;
            }

            using (SftpClient client = new SftpClient(_settings.FTPServer, _settings.FTPPort, _settings.FTPUserName, _settings.FTPPassword))
            {
                client.Connect();
                // A failed connection yields an empty list rather than an exception.
                if (client.IsConnected)
                {
                    var items = client.ListDirectory(_settings.FTPSubDirectory);
                    if (items != null)
                    {
                        if (items.Any(f => f.Attributes.IsRegularFile))
                        {
                            files.AddRange(items.Where(f => f.Attributes.IsRegularFile).Select(f => f.Name).ToList());
                        }
                    }
                }

                client.Disconnect();
            }

            return files;
        }
    }
}
