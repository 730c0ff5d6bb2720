/*
 * Maps one XML element named Main whose values are all attributes: project, build and fix version
 * names, a time stamp, a version string, and numeric major, minor and revision parts.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Models.SageBuildInfo {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The root element has no namespace; XmlSerializer fills the public settable properties below.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace=null, IsNullable=true)]
    public class Main {
        
        /// <summary>
        /// The backing fields only hold values; each property maps to an XML attribute with the
        /// property's name.
        /// </summary>
        private string projectnameField;

        private string buildnameField;

        private string fixVersionField;

        private string timeStampField;

        private string versionField;

        private byte majorField;

        private byte minorField;

        private ushort revisionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Projectname {
            get {
                return this.projectnameField;
            }
            set {
                this.projectnameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Buildname {
            get {
                return this.buildnameField;
            }
            set {
                this.buildnameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FixVersion {
            get {
                return this.fixVersionField;
            }
            set {
                this.fixVersionField = value;
            }
        }

        /// <summary>
        /// The time stamp is kept as raw text and never parsed, so any format is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <summary>
        /// Major and Minor are bytes, so a value above 255 in the XML makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Major {
            get {
                return this.majorField;
            }
            set {
                this.majorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Minor {
            get {
                return this.minorField;
            }
            set {
                this.minorField = value;
            }
        }

        /// <summary>
        /// Revision is a ushort that accepts 0 to 65535; a negative or larger value makes
        /// deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }
}
