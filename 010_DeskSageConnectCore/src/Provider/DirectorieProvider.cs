/*
 * Resolves and creates the application's working folders beneath ApplicationData.AppPath. The
 * static properties only build paths. CheckDirectories walks the same six relative names, creates
 * any that are missing and logs each step through the injected logger. It reports failure as false
 * instead of throwing.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using System;
using System.IO;

namespace Desk.SageConnect.Core.Provider
{
    public class DirectorieProvider : LoggableProvider
    {
        //Static-Create-Access
        public static DirectorieProvider Create()
        {
            // Falls back to the shared default logger from LogProvider.
            return Create(LogProvider.DefaultLogger);
        }
        public static DirectorieProvider Create(ILogProvider log)
        {
            return new DirectorieProvider(log);
        }

        public DirectorieProvider(ILogProvider log) : base(log)
        {
        }



        public static string ServicesDirectory => GetDirectory("Services");
        public static string MetadataDirectory => GetDirectory("Metadata");
        public static string MDGenericExportDirectory => GetDirectory("Metadata/Generic.DocumentExport");
        public static string MDGenericImportDirectory => GetDirectory("Metadata/Generic.DocumentImport");
        public static string MDGenericMiscDirectory => GetDirectory("Metadata/Generic.Misc");
        public static string LocksDirectory => GetDirectory("Locks");

        /// <summary>
        /// With an empty AppPath, Path.Combine returns the name alone, which gives a relative path;
        /// unlike CheckUpDirectory, this method does not check for an empty AppPath.
        /// </summary>
        private static string GetDirectory(string name)
        {
            return Path.Combine(ApplicationData.AppPath, name);
        }

        public bool CheckDirectories()
        {
            return CheckUpDirectories();
        }

        /// <summary>
        /// These names must stay in step with the static properties above. Any exception, including
        /// the one for an empty AppPath, stops the sequence, is logged and yields false; folders
        /// created before the failure remain.
        /// </summary>
        private bool CheckUpDirectories()
        {
            Log.Debug("Checking directories");
            try
            {
                CheckUpDirectory("Services");
                CheckUpDirectory("Metadata");
                CheckUpDirectory("Metadata/Generic.DocumentExport");
                CheckUpDirectory("Metadata/Generic.DocumentImport");
                CheckUpDirectory("Metadata/Generic.Misc");
                CheckUpDirectory("Locks");
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return false;
        }

        private void CheckUpDirectory(string name)
        {
            Log.Debug("Check " + name);
            String mainDir = ApplicationData.AppPath;
            if(string.IsNullOrWhiteSpace(mainDir))
            {
                throw new Exception("Applicationpath not found");
            }
            var path = Path.Combine(mainDir, name);
            // Existing folders are left as they are, so the check can run repeatedly.
            if (!Directory.Exists(path))
            {
                Log.Debug("Creating directory: " + path);
                Directory.CreateDirectory(path);
            }
        }
    }
}
