/*
 * Loads and saves metadata containers stored as encrypted JSON files with the .scmd extension. The
 * files live in three directories (import, export and misc), chosen by the container's Type and
 * named by its Id. Reading a file means reading its text, decrypting it, deserializing it to
 * MetadataContainer and setting Loaded. Any failure while reading is logged and the file is
 * skipped. A lookup by id either parses every file in all three directories or probes the three
 * expected paths directly.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Metadata.Core.Models;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Desk.Essentials;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    public class MetaDataLoader : LoggableProvider
    {
        /// <summary>
        /// Used both as the search pattern when listing files and as the suffix of every file name
        /// built from an Id.
        /// </summary>
        const string EXTENSION = ".scmd";

        public static MetaDataLoader Create(ILogProvider log) => new MetaDataLoader(log);
        protected MetaDataLoader(ILogProvider log) : base(log) { }       
        
        #region Handling MetaData Files
        
        /// <summary>
        /// Reads and parses every file in all three directories just to find one container. If two
        /// files hold the same Id, the first one in import, export and misc order wins.
        /// </summary>
        public MetadataContainer GetMetadataFiles(Guid id) => GetMetadataFiles().FirstOrDefault(f => f.Id == id);
        
        public List<MetadataContainer> GetMetadataFiles()
        {
            // A missing directory makes Directory.GetFiles throw here, and this is not caught,
            // unlike the per-file read errors handled in ReadFile.
            var importfiles = Directory.GetFiles(DirectorieProvider.MDGenericImportDirectory, $"*{EXTENSION}");
            var exportfiles = Directory.GetFiles(DirectorieProvider.MDGenericExportDirectory, $"*{EXTENSION}");
            var miscfiles = Directory.GetFiles(DirectorieProvider.MDGenericMiscDirectory, $"*{EXTENSION}");
            var result = new List<MetadataContainer>();

            foreach (var f in importfiles)
            {
                var container = ReadFile(f);
                if (container != null)
                    result.Add(container);
            }
            foreach (var f in exportfiles)
            {
                var container = ReadFile(f);
                if (container != null)
                    result.Add(container);
            }
            foreach (var f in miscfiles)
            {
                var container = ReadFile(f);
                if (container != null)
                    result.Add(container);
            }
            return result;
        }

        /// <summary>
        /// Probes export, then import, then misc, which differs from the listing order used by
        /// GetMetadataFiles. A file that exists but fails to read falls through to the next
        /// directory, and the method returns null when none yields a container.
        /// </summary>
        public MetadataContainer GetMetaDataFile(Guid id)
        {
            var file = Path.Combine(DirectorieProvider.MDGenericExportDirectory, id.ToString() + EXTENSION);
            if (File.Exists(file))
            {
                var container = ReadFile(file);
                if (container != null)
                    return container;
            }
            file = Path.Combine(DirectorieProvider.MDGenericImportDirectory, id.ToString() + EXTENSION);
            if (File.Exists(file))
            {
                var container = ReadFile(file);
                if (container != null)
                    return container;
            }
            file = Path.Combine(DirectorieProvider.MDGenericMiscDirectory, id.ToString() + EXTENSION);
            if (File.Exists(file))
            {
                var container = ReadFile(file);
                if (container != null)
                    return container;
            }
            return null;
        }

        /// <summary>
        /// Returns a freshly read instance matching the container's Id rather than updating the
        /// object passed in, or null when no file matches.
        /// </summary>
        public MetadataContainer RealoadData(MetadataContainer container)
           => GetMetadataFiles().FirstOrDefault(a => a.Id == container.Id);

        /// <summary>
        /// Returns null for an empty file, for empty decrypted text, or when any step throws, in
        /// which case the exception is logged.
        /// </summary>
        private MetadataContainer ReadFile(string filename)
        {
            try
            {
                Log.Debug($"Decrypt file '{filename}'");
                var data = File.ReadAllText(filename);
                if (string.IsNullOrWhiteSpace(data))
                    return null;

                var bytes = data.DecryptString();
                if (string.IsNullOrWhiteSpace(bytes))
                    return null;

                var container = bytes.DeserializeJson<MetadataContainer>();
                // Loaded is set only on containers that came from disk.
                container.Loaded = true;
                return container;
            }
            catch (Exception e)
            {
                Log.Error(e);
                return null;
            }
        }

        public void DeleteMetadataFile(MetadataContainer container)
        {
            var filename = String.Empty;
            // A Type outside the three cases leaves filename empty; File.Exists returns false for
            // that, so only the "not present" debug message is logged.
            switch (container.Type)
            {
                case DataType.Import:
                    filename = Path.Combine(DirectorieProvider.MDGenericImportDirectory, container.Id.ToString() + EXTENSION);
                    break;
                case DataType.Export:
                    filename = Path.Combine(DirectorieProvider.MDGenericExportDirectory, container.Id.ToString() + EXTENSION);
                    break;
                case DataType.Misc:
                    filename = Path.Combine(DirectorieProvider.MDGenericMiscDirectory, container.Id.ToString() + EXTENSION);
                    break;
            }

            if (File.Exists(filename))
            {
                Log.Debug("Lösche: " + filename);
                File.Delete(filename);
            }
            else
                Log.Debug("Datei nicht vorhanden: " + filename);
        }

        /// <summary>
        /// The existing file is deleted only once the new content is built. Errors are only logged,
        /// so callers are not told when a save fails.
        /// </summary>
        public void SaveMetadataFile(MetadataContainer container)
        {
            try
            {
                var filename = string.Empty;
                // With a Type outside the three cases the filename stays empty, and
                // File.WriteAllText then throws ArgumentException, which the catch below only
                // logs.
                switch (container.Type)
                {
                    case DataType.Import:
                        filename = Path.Combine(DirectorieProvider.MDGenericImportDirectory, container.Id.ToString() + EXTENSION);
                        break;
                    case DataType.Export:
                        filename = Path.Combine(DirectorieProvider.MDGenericExportDirectory, container.Id.ToString() + EXTENSION);
                        break;
                    case DataType.Misc:
                        filename = Path.Combine(DirectorieProvider.MDGenericMiscDirectory, container.Id.ToString() + EXTENSION);
                        break;
                }
                Log.Debug($"Encrypt file '{filename}'");
                var json = container.SerializeJson().EncryptString();
                if (File.Exists(filename))
                    File.Delete(filename);
                File.WriteAllText(filename, json);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

        }
        #endregion
    }
}
