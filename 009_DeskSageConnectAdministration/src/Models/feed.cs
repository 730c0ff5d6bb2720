/*
 * Maps an Atom feed to objects that XmlSerializer can read and write, with every element and
 * attribute in the Atom namespace. The root feed carries its own id, title, update time, a single
 * author and category, and any number of link and entry elements. Each entry is one item with its
 * own id, title, update time and links. ApplicationServerProvider.GetRessources reads the package
 * list response as text and turns it into this feed via DeserializeXML<feed>.
 */
using System;
using System.Xml.Serialization;

namespace Desk.SageConnect.Administration.Models
{
    /// <summary>
    /// The root element has to be &lt;feed&gt; in the Atom namespace; if the document's root has
    /// another name or namespace, XmlSerializer throws instead of returning an object.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/2005/Atom")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.w3.org/2005/Atom", IsNullable=false)]
    public class feed
    {
        private string idField;

        private string titleField;

        /// <summary>
        /// A non-nullable DateTime, so a feed without an &lt;updated&gt; element keeps
        /// DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime updatedField;

        /// <summary>
        /// Read from one &lt;author&gt; child; if the element is absent the property stays null, so
        /// callers need to check it before reading name.
        /// </summary>
        private feedAuthor authorField;

        private feedCategory categoryField;

        /// <summary>
        /// Holds every &lt;link&gt; child of the feed; it stays null, not empty, when the feed has
        /// no links.
        /// </summary>
        private feedLink[] linkField;

        private feedEntry[] entryField;

        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        public System.DateTime updated
        {
            get
            {
                return this.updatedField;
            }
            set
            {
                this.updatedField = value;
            }
        }

        public feedAuthor author
        {
            get
            {
                return this.authorField;
            }
            set
            {
                this.authorField = value;
            }
        }

        public feedCategory category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }

        /// <summary>
        /// XmlElement("link") maps repeated &lt;link&gt; siblings straight into the array, with no
        /// wrapper element, so &lt;link/&gt;&lt;link/&gt; gives an array of two.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("link")]
        public feedLink[] link
        {
            get
            {
                return this.linkField;
            }
            set
            {
                this.linkField = value;
            }
        }

        /// <summary>
        /// Same flat mapping for &lt;entry&gt;; a feed with no entries leaves this array null, so
        /// callers must check it before they loop.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("entry")]
        public feedEntry[] entry
        {
            get
            {
                return this.entryField;
            }
            set
            {
                this.entryField = value;
            }
        }
    }

    /// <summary>
    /// Autor des Feeds (atom:author).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/2005/Atom")]
    public class feedAuthor
    {
        /// <summary>
        /// Read from the &lt;name&gt; child element of &lt;author&gt;, not from an attribute.
        /// </summary>
        public string name { get; set; }
    }

    /// <summary>
    /// Kategorie des Feeds (atom:category); Begriff und Schema stehen in Attributen.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/2005/Atom")]
    public class feedCategory
    {
        /// <summary>
        /// Because of XmlAttribute, term and scheme come from attributes of &lt;category&gt;, and
        /// any text content of the element is ignored.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string term { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string scheme { get; set; }
    }

    /// <summary>
    /// Verweis (atom:link), z.B. rel="self" oder rel="next".
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/2005/Atom")]
    public class feedLink
    {
        /// <summary>
        /// Both values are read from attributes of &lt;link&gt;, so &lt;link rel="next"
        /// href="..."/&gt; fills rel and href.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href { get; set; }
    }

    /// <summary>
    /// Ein Eintrag des Feeds (atom:entry), hier ein Paket des Application Servers.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/2005/Atom")]
    public class feedEntry
    {
        public string id { get; set; }

        public string title { get; set; }

        /// <summary>
        /// As with the feed, an entry without &lt;updated&gt; keeps DateTime.MinValue.
        /// </summary>
        public System.DateTime updated { get; set; }

        /// <summary>
        /// The entry's links use the same flat mapping as the feed's links and stay null when the
        /// entry has none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("link")]
        public feedLink[] link { get; set; }
    }
}
