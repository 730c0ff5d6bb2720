/*
 * Defines the XML header and namespace settings for an export, annotated for display in a property
 * editor. XMLSettingsContainer holds the declaration values and a list of XMLNamespace entries.
 * Each entry derives its attribute name from Key, and Clone copies the container with fresh
 * namespace entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace Desk.SageConnect.Metadata.Core.Models
{
    public class VariablenElement
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    [DefaultProperty(nameof(WithHeaderRow))]
    public class XMLSettingsContainer : ICloneable
    {
        /// <summary>
        /// Namespaces must not be null here. Each entry is cloned, so edits to the copy leave the
        /// original's entries untouched.
        /// </summary>
        public object Clone()
        {
            return new XMLSettingsContainer()
            {
                Encoding = this.Encoding,
                Standalone = this.Standalone,
                Version = this.Version,
                WithHeaderRow = this.WithHeaderRow,
                Namespaces = this.Namespaces.Select(n => (n.Clone() as XMLNamespace)).ToList()
            };
        }

        [Category("Sonstiges")]
        [DisplayName("XML-Header anzeigen")]
        [DefaultValue(true)]
        [Description("Exportiert die Kopfzeile mit oder nicht (true/false)")]
        public bool WithHeaderRow { get; set; } = true;

        [Category("XML-Header")]
        [DisplayName("Version")]
        [DefaultValue("1.0")]
        public string Version { get; set; } = "1.0";

        [Category("XML-Header")]
        [DisplayName("Standalone")]
        [DefaultValue(true)]
        public bool Standalone { get; set; } = true;

        [Category("XML-Header")]
        [DisplayName("Encoding")]
        [DefaultValue("utf-8")]
        [Description("Das verwendete Text-Encoding zum generieren der Datei.")]
        public string Encoding { get; set; } = "utf-8";

        [Category("Namespace")]
        public List<XMLNamespace> Namespaces { get; set; } = new List<XMLNamespace>();
    }

    public class XMLNamespace : ICloneable
    {
        [Category("Allgemein")]
        [DisplayName("Schlüssel")]
        public string Key { get; set; }

        [Category("Allgemein")]
        [DisplayName("Namespace")]
        public string Namespace
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Key))
                {
                    return "xmlns:" + Key;
                }
                return "xmlns";
            }
        }

        [Category("Allgemein")]
        [DisplayName("Wert")]
        public string Value { get; set; }

        /// <summary>
        /// Entries compare and hash by the derived attribute name only, so two entries with the
        /// same Key but different Values are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is XMLNamespace)
            {
                return (obj as XMLNamespace).Namespace == this.Namespace;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// The text holds a backslash before each quote, for example xmlns:ns=\"v\".
        /// </summary>
        public override string ToString()
        {
            return this.Namespace + "=\\\"" + this.Value + "\\\"";
        }

        public override int GetHashCode()
        {
            return this.Namespace.GetHashCode();
        }

        /// <summary>
        /// Namespace is not copied because it is computed from Key.
        /// </summary>
        public object Clone()
        {
            return new XMLNamespace()
            {
                Key = this.Key,
                Value = this.Value,
            };
        }
    }
}
