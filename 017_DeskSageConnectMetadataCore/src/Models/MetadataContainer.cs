/*
 * Carries one import or export definition: its names, region and provider, format settings, the
 * field mappings in Data and the XML header settings. Identity is the Id alone, so Equals and
 * GetHashCode ignore all other content. Copy builds a deep copy through a JSON round trip via a
 * temporary file.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Metadata.Core.Contracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using Desk.Essentials;

namespace Desk.SageConnect.Metadata.Core.Models
{
    public class MetadataContainer : ICloneable
    {
        [JsonIgnore]
        public bool Loaded { get; set; }
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public string NameInRegion { get; set; }
        public string NameInProvider { get; set; }
        public string NameAlphabetical { get; set; }

        /// <summary>
        /// Must be called again after Name, Region or Provider change. Example: Region "R",
        /// Provider "P" and Name "N" give NameInProvider "R N", NameInRegion "P N" and
        /// NameAlphabetical "P R N".
        /// </summary>
        public void GenerateAutoNames()
        {
            NameInProvider = Region + " " + Name;
            NameInRegion = Provider + " " + Name;
            NameAlphabetical = Provider + " " + Region + " " + Name;
        }
        public string Region { get; set; }
        public string Provider { get; set; }
        public DataType Type { get; set; }
        public FormatType Format { get; set; }
        public EntryType EntrieType { get; set; }

        public int Version { get; set; }
        public DateTime LastChanged { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedFrom { get; set; }
        public string LastChangedFrom { get; set; }
        public string Note { get; set; }
        public string NoteInternal { get; set; }

        public List<MappedField> Data { get; set; }
        public List<Desk.SageConnect.Core.Models.ImportFixedField> ImportFixedFields { get; set; }
        public PluginSettings DefaultPluginSettings { get; set; }
        public PluginSettingsBlocked BlockedPluginSettings { get; set; }

        public string ExportFileName { get; set; }
        public string ImportFileName { get; set; }

        public string FileContent { get; set; }
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Another container counts as equal when its Id matches, so a copy that keeps the Id
        /// equals its source.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is MetadataContainer)
            {
                return obj.GetHashCode() == this.GetHashCode();
            }

            return base.Equals(obj);
        }


        /// <summary>
        /// Writes the container as JSON to a new temporary file, reads it back into a new instance
        /// and then deletes the file, so nested lists and settings are new objects.
        /// </summary>
        public MetadataContainer Copy()
        {
            var t = Path.GetTempFileName();

            this.SerializeFileJson<MetadataContainer>(t);

            var o = t.DeserializeFileJson<MetadataContainer>();

            File.Delete(t);

            return o;
        }


        public object Clone()
        {
            return Copy();
        }


        public XMLSettingsContainer XMLSettingsContainer { get; set; } = new XMLSettingsContainer();
    }
}
