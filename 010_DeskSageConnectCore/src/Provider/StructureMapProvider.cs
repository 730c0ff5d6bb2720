/*
 * Finds and creates plug-ins of type T by reflection. The static fields are shared by every
 * instance of the same closed generic type. Each constructor stores the file filter and exclude
 * pattern, then scans only if no plug-in list exists yet. Scan gathers product assemblies from the
 * application folder and its lib and plugins subfolders, adds the entry assembly, and creates one
 * instance of each concrete type assignable to T. Clear or Dispose drop the list, so the next
 * construction scans again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Desk.SageConnect.Core.Contracts;
using System.Text.RegularExpressions;

namespace Desk.SageConnect.Core.Provider
{
    public class StructureMapProvider<T> : LoggableProvider
    {
        private static string _filter;
        private static string _exclude;
        /// <summary>
        /// A null value means no scan has run yet, or the list was cleared.
        /// </summary>
        private static List<T> _plugins;

        protected StructureMapProvider(ILogProvider log)
            : base(log)
        {
            // Filter and exclude are overwritten on every construction even when the scan is
            // skipped, so they hold the latest constructor's values rather than those that built
            // the list.
            StructureMapProvider<T>._filter = "*.dll";
            // A fixed default pattern is used when no exclude is given.
            StructureMapProvider<T>._exclude = "huffelpuffgewinntdenhauspokal";
            if (StructureMapProvider<T>._plugins != null)
                return;
            Scan();
        }

        protected StructureMapProvider(string filter, ILogProvider log)
            : base(log)
        {
            StructureMapProvider<T>._filter = filter;
            StructureMapProvider<T>._exclude = "huffelpuffgewinntdenhauspokal";
            if (StructureMapProvider<T>._plugins != null)
                return;
            Scan();
        }

        protected StructureMapProvider(string filter, string exclude, ILogProvider log)
            : base(log)
        {
            StructureMapProvider<T>._filter = filter;
            StructureMapProvider<T>._exclude = exclude ?? string.Empty;
            // A null, empty or whitespace exclude falls back to the same default pattern the other
            // constructors use.
            if (string.IsNullOrWhiteSpace(StructureMapProvider<T>._exclude))
                StructureMapProvider<T>._exclude = "huffelpuffgewinntdenhauspokal";
            if (StructureMapProvider<T>._plugins != null)
                return;
            Scan();
        }

        /// <summary>
        /// Before a scan, or after Clear, this returns a new empty list, so items added to that
        /// result are not kept.
        /// </summary>
        public List<T> Plugins => StructureMapProvider<T>._plugins ?? new List<T>();

        public void Clear()
        {
            if (StructureMapProvider<T>._plugins == null)
                return;
            // Emptying before nulling also empties any list a caller got earlier from Plugins.
            StructureMapProvider<T>._plugins.Clear();
            StructureMapProvider<T>._plugins = null;
        }

        private void Scan()
        {
            Type type = typeof(T);
            Log.Debug("Starting Plug-In scan (" + type.Name + ")");
            Log.Debug("Loading assemblys (" + StructureMapProvider<T>._filter + ")");
            try
            {
                // A file is kept only if its lowercased name starts with "desk.sageconnect." and
                // does not contain "test". For example, Desk.SageConnect.Tests.dll is skipped. The
                // exclude regex is matched case-sensitively here and again ignoring case in
                // LoadAssembly. The query is lazy and runs in the loop below.
                IEnumerable<System.Reflection.Assembly> list = this.GetFiles(StructureMapProvider<T>._filter)
                    .Where(file => !file.Name.ToLower().Contains("test") &&
                                   file.Name.ToLower().StartsWith("desk.sageconnect.") &&
                                   !Regex.IsMatch(file.Name, StructureMapProvider<T>._exclude))
                    .Select(file => new
                    {
                        file = file,
                        ass = this.LoadAssembly(file)
                    })
                    .Where(a => a.ass != null)
                    .Select(a => a.ass)
                    .Concat(new List<System.Reflection.Assembly>()
                    {
                        System.Reflection.Assembly.GetEntryAssembly()
                    });
                // The list is assigned before any type is created, so if a constructor throws, the
                // partial list stays and later constructions skip the scan.
                StructureMapProvider<T>._plugins = new List<T>();
                foreach (System.Reflection.Assembly assembly in list)
                    foreach (Type type1 in System.Linq.Enumerable.Where<Type>(assembly.GetTypes(),
                                 (t => typeof(T).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract)))
                    {
                        // Needs a public parameterless constructor; any exception here ends the
                        // whole scan and goes to the catch below.
                        T obj = (T)Activator.CreateInstance(type1);
                        StructureMapProvider<T>._plugins.Add(obj);
                    }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers see whatever Plugins holds.
                Log.Error(ex);
            }
        }


        /// <summary>
        /// Folders are read in order: the application folder, then lib, then plugins. A file is
        /// skipped only if its full path is already listed, so the same file name in two folders is
        /// kept twice.
        /// </summary>
        private List<FileInfo> GetFiles(string filter)
        {
            List<FileInfo> fileInfoList = new List<FileInfo>();
            using (List<FileInfo>.Enumerator enumerator = this.GetLocalFilesFromFolder(ApplicationData.AppPath, filter)
                       .GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    FileInfo fileInfo = enumerator.Current;
                    if (!System.Linq.Enumerable.Any<FileInfo>((System.Collections.Generic.IEnumerable<FileInfo>)fileInfoList,
                            (b => b.FullName == fileInfo.FullName)))
                        fileInfoList.Add(fileInfo);
                }
            }
            using (List<FileInfo>.Enumerator enumerator = this
                       .GetLocalFilesFromFolder(Path.Combine(ApplicationData.AppPath, "lib"), filter).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    FileInfo fileInfo = enumerator.Current;
                    if (!System.Linq.Enumerable.Any<FileInfo>((System.Collections.Generic.IEnumerable<FileInfo>)fileInfoList,
                            (b => b.FullName == fileInfo.FullName)))
                        fileInfoList.Add(fileInfo);
                }
            }
            using (List<FileInfo>.Enumerator enumerator = this
                       .GetLocalFilesFromFolder(Path.Combine(ApplicationData.AppPath, "plugins"), filter).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    FileInfo fileInfo = enumerator.Current;
                    if (!System.Linq.Enumerable.Any<FileInfo>((System.Collections.Generic.IEnumerable<FileInfo>)fileInfoList,
                            (b => b.FullName == fileInfo.FullName)))
                        fileInfoList.Add(fileInfo);
                }
            }
            return fileInfoList;
        }

        private List<FileInfo> GetLocalFilesFromFolder(string path, string filter)
        {
            List<FileInfo> fileInfoList;
            // A blank or missing folder yields an empty list instead of throwing.
            if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(path))
                fileInfoList = System.Linq.Enumerable.ToList<FileInfo>((System.Collections.Generic.IEnumerable<FileInfo>)new DirectoryInfo(path).GetFiles(filter));
            else
                fileInfoList = new List<FileInfo>();
            return fileInfoList;
        }

        private Assembly LoadAssembly(FileInfo file)
        {
            if (!string.IsNullOrWhiteSpace(StructureMapProvider<T>._exclude) &&
                Regex.IsMatch(file.Name, StructureMapProvider<T>._exclude, RegexOptions.IgnoreCase))
                return (Assembly)null;
            try
            {
                // Loads by assembly name through the runtime's normal probing rather than from
                // this file's path, so a file in lib or plugins loads only if that name can be
                // resolved.
                return Assembly.Load(Path.GetFileNameWithoutExtension(file.FullName));
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return (Assembly)null;
            }
        }

        /// <summary>
        /// Static counterpart of Clear that needs no instance; it resets the shared list for this
        /// T.
        /// </summary>
        public static void Dispose()
        {
            if (StructureMapProvider<T>._plugins != null)
                StructureMapProvider<T>._plugins.Clear();
            StructureMapProvider<T>._plugins = (List<T>)null;
        }
    }
}
