/*
 * File-system helpers. The first checks a proposed name against Path.GetInvalidFileNameChars, and
 * the second reports which of those characters it contains. The third copies a whole directory
 * tree, overwriting files. MainView uses them to validate a new service key and to clone the
 * Default service folder into a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Desk.SageConnect.Administration.Provider
{
    internal class IOProvider
    {
        /// <summary>
        /// Stops at the first character that is also in the platform's invalid file name set; a
        /// null name throws, and an empty name passes.
        /// </summary>
        public static bool IsValidFilename(string fileName)
        {
            foreach (char item in Path.GetInvalidFileNameChars())
            {
                if (fileName.Contains(item)) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Walks the invalid set, not the input, so each offending character is listed once even if
        /// it repeats, e.g. "a::b" yields a single ':'.
        /// </summary>
        public static IEnumerable<char> GetInvalidChars(string input)
        {
            List<char> chars = new List<char>();

            foreach (char item in Path.GetInvalidFileNameChars())
            {
                if (input.Contains(item)) { chars.Add(item); }
            }

            return chars;
        }


        /// <summary>
        /// Both paths are wrapped as DirectoryInfo; the source must exist, while the target is
        /// created if needed.
        /// </summary>
        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            CopyAll(diSource, diTarget);
        }


        /// <summary>
        /// Merges rather than replaces: the target is created if missing, files with the same name
        /// are overwritten, and files that exist only in the target are kept.
        /// </summary>
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory also succeeds when the subfolder already exists, so copying
                // into an existing tree does not fail here.
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                // Recursion goes as deep as the source tree, one call per folder.
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }
    }
}
