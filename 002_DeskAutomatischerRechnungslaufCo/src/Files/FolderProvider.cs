/*
 * Builds the application's file paths from one base folder, finds a Sage Office Line installation
 * in the registry, and creates folders on demand. The path methods only build strings; nothing on
 * disk is created until a caller passes a path to CreateDirecotryIfNotExists.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Files
{
    using Microsoft.Win32;

    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    public static class FolderProvider
    {
        /// <summary>
        /// The same text appears separately as the message queue name and as the license product
        /// name.
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                return "Desk.AutomatischerRechnungslauf";
            }
        }

        /// <summary>
        /// Relative to the entry assembly; a host process with no entry assembly (a test host) uses
        /// the base folder of its application domain.
        /// </summary>
        public static string GetBaseFolder()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            // The trailing separator is trimmed so that both branches return a folder without one,
            // the same form GetDirectoryName returns.
            return entryAssembly == null ? AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) : Path.GetDirectoryName(entryAssembly.Location);
        }

        public static string GetLogFolder()
        {
            return Path.Combine(GetBaseFolder(), "Log");
        }

        public static string GetSettingsFolder()
        {
            return Path.Combine(GetBaseFolder(), "Settings");
        }

        public static string GetLogFilePath()
        {
            return Path.Combine(GetLogFolder(), $"{ApplicationName}.log");
        }

        public static string GetLicensePath()
        {
            return Path.Combine(GetBaseFolder(), "License.desk");
        }

        public static string GetServiceLogFilePath()
        {
            // Service runs log to a Service subfolder of the log folder, apart from the
            // application log file.
            return Path.Combine(GetLogFolder(), "Service", $"{ApplicationName}.log");
        }

        public static string GetSageConnectorPath()
        {
            return Path.Combine(GetBaseFolder(), "SageConnector");
        }

        public static string GetPlugInPath()
        {
            return Path.Combine(GetBaseFolder(), "Plugins");
        }

        public static string GetTempPath()
        {
            // This path is under the user's temp folder, not the base folder.
            return Path.Combine(Path.GetTempPath(), "Desk.AutomatischerRechnungslauf");
        }

        public static string GetSageInstallationPath()
        {
            try
            {
                // Only the 32-bit registry view under Wow6432Node is read; the first version
                // subkey that has a Root value wins, in the order GetSubKeyNames returns the
                // subkeys.
                RegistryKey officeLineKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Sage\Office Line\");

                if (officeLineKey != null)
                {
                    foreach (string subKey in officeLineKey.GetSubKeyNames())
                    {
                        RegistryKey versionKey = officeLineKey.OpenSubKey(subKey);
                        if (versionKey != null)
                        {
                            if (versionKey.GetValueNames().Count() > 0)
                            {
                                if (versionKey.GetValueNames().Contains("Root") == true)
                                {
                                    return versionKey.GetValue("Root").ToString();
                                }
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                // Any registry error, such as denied access, is written to the console and
                // returned as null, the same as when no installation is found.
                Console.WriteLine($"SageInstallationPath: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Returns true when the folder already exists or was created, and false on any exception,
        /// such as an invalid path or denied access.
        /// </summary>
        public static bool CreateDirecotryIfNotExists(string path)
        {
            try
            {
                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
