/*
 * Stores each product's list of user entries as a JSON file in a "users" folder beside the
 * executable, and reads these files back. The constructor builds one file path from a product
 * name. LoadEntries and SaveEntries read and rewrite that file while holding a lock object shared
 * per path across all instances. GetAllProductUsage ignores that path: it takes product names from
 * the licensing registry provider, builds the same file names, and flattens the files into one row
 * per user.
 */
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Service.Models;
using Desk.Essentials;
using LicensingHost;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace LicenseFileStorage
{
    // Arbeitet mit den einzelnen JSON-Dateien für jeden User
    internal class LicenseStore
    {

        /// <summary>
        /// Maps a file path to its lock object. It is static, so separate LicenseStore instances
        /// for the same product contend on one object. Entries are added and never removed.
        /// </summary>
        private static readonly Dictionary<string, object> _locks = new Dictionary<string, object>();

        private static object GetLock(string filePath)
        {
            // The dictionary is not thread-safe, so lookup and insertion happen under a lock on
            // it. Otherwise two threads could create different lock objects for one path.
            lock (_locks)
            {
                if (!_locks.ContainsKey(filePath))
                    _locks[filePath] = new object();
                return _locks[filePath];
            }
        }


        /// <summary>
        /// Stays null when the parameterless constructor is used. GetAllProductUsage builds its own
        /// paths and does not read it.
        /// </summary>
        private readonly string _path;
        public LicenseStore()
        {

        }

        public LicenseStore(string productname)
        {

            // Strips the characters in the class from the name before it becomes part of a file
            // name, e.g. "Foo/Bar" gives users_FooBar.json. MakeLockId applies the same pattern,
            // so both produce identical names.
            string cleanName = Regex.Replace(productname, @"[\\/:*?""<>|p{C}]", "");

            _path = Path.Combine(
                        AppDomain.CurrentDomain.BaseDirectory,
                        "users",
                        "users_" + cleanName + ".json"
            );

            // Ensures the users folder exists, so later writes do not fail on a missing directory.
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
        }

        public List<UserEntry> LoadEntries()
        {
            lock (GetLock(_path))
            {
                // A missing file and a blank file both mean no users yet and yield an empty list.
                if (!File.Exists(_path))
                    return new List<UserEntry>();

                string json = File.ReadAllText(_path, System.Text.Encoding.UTF8);
                return string.IsNullOrWhiteSpace(json)
                    ? new List<UserEntry>()
                    : json.DeserializeJson<List<UserEntry>>();
            }
        }

        public void SaveEntries(List<UserEntry> users)
        {
            lock (GetLock(_path))
            {

                string json = users.SerializeJson();
                // The JSON is first written in full to a sibling .tmp file and then copied over
                // the real file. The target is only replaced after serializing and writing have
                // succeeded, and the lock keeps concurrent saves off the shared temp name.
                var temp = _path + ".tmp";
                File.WriteAllText(temp, json, System.Text.Encoding.UTF8);
                File.Copy(temp, _path, true);
                File.Delete(temp);

            }
        }

        /// <summary>
        /// Builds only the file name. Combined with the users folder, it gives the same string as
        /// the _path of a store constructed with that product name, so it hits the same lock key as
        /// LoadEntries and SaveEntries.
        /// </summary>
        private static string MakeLockId(string name)
        {
            string cleanName = Regex.Replace(name, @"[\\/:*?""<>|p{C}]", "");

            string lockId = "users_" + cleanName + ".json";
            return lockId;
        }




        /// <summary>
        /// Get all users from all JSON lists
        /// </summary>
        /// <returns></returns>

        internal List<(string productname, string username, string hostname, DateTime? lastconnection)> GetAllProductUsage()
        {
            var result = new List<(string productname, string username, string hostname, DateTime? lastconnection)>();

            // Alle Produktnamen holen (aus LicensingSystem, nicht aus JSON-Dateien)
            List<string> productnames = new LizenzRegistryProvider(ServiceProgram.Context).GetAllProducts()
                                .Select(p => p.Name)
                                .Distinct()
                                .ToList();

            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users");
            Directory.CreateDirectory(folder);

            foreach (string productname in productnames)
            {
                string fileName = MakeLockId(productname);
                string jsonPath  = Path.Combine(folder, fileName);

                // A product without a file still gets one row, with empty user and host and a null
                // date.
                if (!File.Exists(jsonPath))
                {
                    result.Add((productname, "", string.Empty, null));
                    continue;
                }

                // direkt mit jsonPath locken.
                List<UserEntry> users;
                // Takes the same lock as SaveEntries for that product, so within this process the
                // read does not interleave with a save.
                lock (GetLock(jsonPath))
                {
                    string json = File.ReadAllText(jsonPath, System.Text.Encoding.UTF8);
                    users = string.IsNullOrWhiteSpace(json)
                        ? new List<UserEntry>()
                        : json.DeserializeJson<List<UserEntry>>();
                }

                // Produkt immer in der Liste auch wenn kein User vorhanden
                if (users.Count == 0)
                {
                    result.Add((productname, "", string.Empty, null));
                    continue;
                }

                // Example: product A with two stored users and product B without a file give three
                // rows, two for A and one placeholder for B.
                foreach (var user in users)
                    result.Add((productname, user.User, user.Station, user.Date));
            }

            return result;
        }

    }
}
