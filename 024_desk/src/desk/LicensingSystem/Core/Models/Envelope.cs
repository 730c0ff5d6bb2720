/*
 * Maps a SOAP 1.2 response to a GetData call onto classes that XmlSerializer can read. Envelope
 * wraps EnvelopeBody, which wraps GetDataResponse, whose GetDataResult carries an array of stored
 * licenses, an error flag and a checksum; each stored license in turn carries an array of detail
 * entries. Every class has only public read-write properties and the implicit parameterless
 * constructor, which XmlSerializer needs to create and fill instances. Element names come from the
 * property names, so renaming a property changes the XML element it matches and silently leaves
 * that value unset.
 */
using System;
using System.Xml.Serialization;


namespace desk.LicensingSystem.Core.Models
{
    /// <summary>
    /// The root element and its Body child are matched in the SOAP 1.2 envelope namespace.
    /// AnonymousType = true means only the element name matters, not a named schema type.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
    [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
    public class Envelope
    {
        /// <summary>
        /// Stays null after deserialization if the envelope has no Body element in the envelope
        /// namespace.
        /// </summary>
        public EnvelopeBody Body { get; set; }
    }

    /// <summary>
    /// Body content is plain data; the response element inside it uses a different namespace, set
    /// on the property below.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
    public class EnvelopeBody
    {
        /// <summary>
        /// Switches to the service namespace. Without it the serializer would look for
        /// GetDataResponse in the envelope namespace and leave this property null.
        /// </summary>
        [XmlElement(Namespace = "http://tempuri.org/")]
        public GetDataResponse GetDataResponse { get; set; }
    }

    /// <summary>
    /// Also carries its own XmlRoot, so a bare GetDataResponse element can be deserialized outside
    /// an envelope.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    public class GetDataResponse
    {
        /// <summary>
        /// Members of an anonymous type inherit the type's namespace, so GetDataResult is matched
        /// in the service namespace too.
        /// </summary>
        public GetDataResponseGetDataResult GetDataResult { get; set; }
    }

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    public class GetDataResponseGetDataResult
    {

        /// <summary>
        /// A missing element leaves the default: Data null, Error false, Checksum null. Callers
        /// cannot tell an absent Error from an explicit false.
        /// </summary>
        private GetDataResponseGetDataResultStoredLicense[] dataField;
        private bool errorField;
        private string checksumField;

        /// <summary>
        /// Read from one Data element whose children are each named StoredLicense, not from
        /// repeated Data elements.
        /// </summary>
        [XmlArrayItem("StoredLicense", IsNullable = false)]
        public GetDataResponseGetDataResultStoredLicense[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        public bool Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }

        public string Checksum
        {
            get
            {
                return this.checksumField;
            }
            set
            {
                this.checksumField = value;
            }
        }
    }

    /// <summary>
    /// One license record from the response. Every text member is kept as the raw string from the
    /// XML, with no parsing or checking here.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    public class GetDataResponseGetDataResultStoredLicense
    {

        private string featuresField;

        private string parameterField;

        private string productField;

        private string titleField;

        private string licenseField;

        private string typeField;

        /// <summary>
        /// Nullable, so a missing ExpiriDate element leaves null rather than a default date. Text
        /// that is not a valid XML date-time makes deserialization fail.
        /// </summary>
        private System.DateTime? expiriDateField;

        /// <summary>
        /// DetailCount and Detail come from separate elements, and nothing here checks one against
        /// the other.
        /// </summary>
        private int? detailCountField;

        private string checksumField;

        private GetDataResponseGetDataResultStoredLicenseStoredLicenseDetail[] detailField;

        private string matchcodeField;

        private string customerIdField;

        private string customerId2Field;

        private string allFeaturesField;

        private string noteField;

        public string Features
        {
            get
            {
                return this.featuresField;
            }
            set
            {
                this.featuresField = value;
            }
        }

        public string Parameter
        {
            get
            {
                return this.parameterField;
            }
            set
            {
                this.parameterField = value;
            }
        }

        public string Product
        {
            get
            {
                return this.productField;
            }
            set
            {
                this.productField = value;
            }
        }

        public string Title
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

        public string License
        {
            get
            {
                return this.licenseField;
            }
            set
            {
                this.licenseField = value;
            }
        }

        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public System.DateTime? ExpiriDate
        {
            get
            {
                return this.expiriDateField;
            }
            set
            {
                this.expiriDateField = value;
            }
        }

        public int? DetailCount
        {
            get
            {
                return this.detailCountField;
            }
            set
            {
                this.detailCountField = value;
            }
        }

        public string Checksum
        {
            get
            {
                return this.checksumField;
            }
            set
            {
                this.checksumField = value;
            }
        }

        /// <summary>
        /// Wrapped like Data: a single Detail element holding StoredLicenseDetail items.
        /// </summary>
        [XmlArrayItem("StoredLicenseDetail", IsNullable = false)]
        public GetDataResponseGetDataResultStoredLicenseStoredLicenseDetail[] Detail
        {
            get
            {
                return this.detailField;
            }
            set
            {
                this.detailField = value;
            }
        }

        public string Matchcode
        {
            get
            {
                return this.matchcodeField;
            }
            set
            {
                this.matchcodeField = value;
            }
        }

        public string CustomerId
        {
            get
            {
                return this.customerIdField;
            }
            set
            {
                this.customerIdField = value;
            }
        }

        public string CustomerId2
        {
            get
            {
                return this.customerId2Field;
            }
            set
            {
                this.customerId2Field = value;
            }
        }

        public string AllFeatures
        {
            get
            {
                return this.allFeaturesField;
            }
            set
            {
                this.allFeaturesField = value;
            }
        }

        public string Note
        {
            get
            {
                return this.noteField;
            }
            set
            {
                this.noteField = value;
            }
        }
    }

    /// <summary>
    /// One entry of a stored license's Detail list, holding an ID, a date and a system name.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/")]
    public class GetDataResponseGetDataResultStoredLicenseStoredLicenseDetail
    {

        private string idField;
        /// <summary>
        /// Not nullable, so an entry without a Date element keeps DateTime.MinValue.
        /// </summary>
        private System.DateTime dateField;
        private string systemNameField;

        public string ID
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

        public System.DateTime Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        public string SystemName
        {
            get
            {
                return this.systemNameField;
            }
            set
            {
                this.systemNameField = value;
            }
        }
    }
}
