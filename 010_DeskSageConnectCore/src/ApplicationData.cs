/*
 * Reads names, paths and version strings for the running application from the entry assembly, and
 * makes sure the per-user, roaming, all-users and administration folders exist. Every folder
 * property builds its path and passes it through CheckDir, which creates the directory if it is
 * missing, so just reading one of these properties can create folders on disk. AllUsersDataFolder,
 * AdminFolder and AppDesignerFolder are built on AppPath. AppPath walks upward from the entry
 * assembly's directory until it finds Desk.SageConnect.exe. AppName, and with it the user folder
 * names, is taken from the first two dot-separated parts of the entry assembly name.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Desk.SageConnect.Core
{
    public class ApplicationData
    {
        /// <summary>
        /// True when the path of the running executable contains devenv.exe, compared without
        /// regard to case.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                if (Application.ExecutablePath.IndexOf("devenv.exe", System.StringComparison.OrdinalIgnoreCase) > -1)
                {
                    return true;
                }

                return false;
            }
        }

        public static string LizenzKey => $"Desk.{nameof(SageConnect)}";
        public static string AppName
        {
            get
            {
                // Example: an entry assembly named "Desk.SageConnect.Server" gives
                // "Desk.SageConnect"; a name with one or two parts is returned unchanged.
                string[] names = Assembly.GetEntryAssembly().GetName().Name.Split('.');
                return string.Join(".", names.Take(2));
            }
        }

        public static string AppPath
        {
            get
            {
                string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                if (File.Exists(Path.Combine(path, "Desk.SageConnect.exe")))
                {
                    return path;
                }

                // Climbs one directory at a time. It returns null at the root, where GetParent
                // gives null or the path stops changing.
                while (!File.Exists(Path.Combine(path, "Desk.SageConnect.exe")))
                {
                    DirectoryInfo parent = Directory.GetParent(path);
                    if (parent == null || path == parent.FullName)
                    {
                        return null;
                    }

                    path = parent.FullName;
                }

                return path;
            }
        }

        public static string Version => FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location)
            .FileVersion;

        public static string ShortVersion =>
            string.Join(".", Version.Split('.')
                .Take(3));

        public static string Company => FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location)
            .CompanyName;

        public static string UserDataFolder
        {
            get
            {
                string appName = AppName;

                //Win7: "User\AppData\Local"
                string localserverdata = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                // The returned path ends in a backslash, so callers can append a file name
                // directly.
                return CheckDir($@"{localserverdata}\{appName}\");
            }
        }

        public static string UserRoamingDataFolder
        {
            get
            {
                string appName = AppName;

                string localserverdata = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                return CheckDir($@"{localserverdata}\{appName}\");
            }
        }

        public static string AllUsersDataFolder
        {
            get
            {
                _ = AppName;
                string localserverdata = AppPath;
                string folder = $@"{localserverdata}\{"AllUserSettings"}\";

                return CheckDir(folder);
            }
        }

        public static string AdminFolder
        {
            get
            {
                string dir = AppPath;
                string folder = $@"{dir}\{"Administration"}\";

                return CheckDir(folder);
            }
        }

        /// <summary>
        /// Reading this also creates the AdminFolder it is built on, before adding the AppDesigner
        /// subfolder.
        /// </summary>
        public static string AppDesignerFolder => CheckDir($@"{AdminFolder}\{"AppDesigner"}\");

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders. The input string is
        /// returned unchanged.
        /// </summary>
        private static string CheckDir(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }
    }
}
