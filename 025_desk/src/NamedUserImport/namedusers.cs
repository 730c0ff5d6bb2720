using System.IO;
using System.Xml.Serialization;

namespace NamedUserImport
{
    /// <summary>
    /// Named-user file ("Felduser-Datei"): user types, each listing its named users.
    /// </summary>
    [XmlRoot("namedusers")]
    public class namedusers
    {
        /// <summary>
        /// Each repeated "type" element directly under the root becomes one entry of this array.
        /// </summary>
        [XmlElement("type")]
        public namedusersType[] type { get; set; }

        /// <summary>
        /// Throws if the file cannot be opened or its root element is not "namedusers". The stream
        /// is closed in either case.
        /// </summary>
        public static namedusers Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (namedusers)new XmlSerializer(typeof(namedusers)).Deserialize(stream);
            }
        }
    }

    public class namedusersType
    {
        [XmlAttribute("name")]
        public string name { get; set; }

        [XmlElement("nameduser")]
        public namedusersTypeNameduser[] nameduser { get; set; }
    }

    public class namedusersTypeNameduser
    {
        [XmlAttribute("name")]
        public string name { get; set; }
    }
}
