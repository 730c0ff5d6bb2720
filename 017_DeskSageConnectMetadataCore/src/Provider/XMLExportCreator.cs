/*
 * Turns the rows of a DataSet into XML text, following the field tree in a MetadataContainer.
 * Parse registers the configured namespaces, builds the declaration and passes each named
 * top-level field to AddChildTable, which creates one element per row of that field's table.
 * AddChildData then adds each child field as an element or attribute, and recurses into
 * AddChildTable for child fields without a column. The namespace map and the placed-declarations
 * flag live on the instance. A second Parse with namespaces configured would add the same keys
 * again and throw, so each Parse needs a fresh instance from Create.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Desk.SageConnect.Metadata.Core.Models;
using System.Xml.Linq;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    internal class XMLExportCreator
    {
        /// <summary>
        /// The variables may be null; FormatValue then leaves @ tokens unchanged.
        /// </summary>
        public static XMLExportCreator Create(Dictionary<string, string> variablen)
        {
            return new XMLExportCreator(variablen);
        }

        /// <summary>
        /// Maps each namespace key to its XNamespace, with the empty string standing for the
        /// default namespace. Top-level builders index this map directly, so an unknown key there
        /// throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, XNamespace> _namspaces = new Dictionary<string, XNamespace>();
        /// <summary>
        /// Set once the first top-level element carrying the xmlns declarations exists, so later
        /// elements are created without them.
        /// </summary>
        private bool _namespacesAdded = false;
        /// <summary>
        /// Variable values, keyed by the full token including the leading @.
        /// </summary>
        private Dictionary<string, string> _variablen;
        public XMLExportCreator(Dictionary<string, string> variablen)
        {
            this._variablen = variablen;
        }

        /// <summary>
        /// Returns the XML text; any failure is passed on to the caller as the exception.
        /// </summary>
        public string Parse(MetadataContainer settings, DataSet data)
        {
            var result = string.Empty;

            XDocument xDoc;

            try
            {
                // A null Key is stored as the empty string, so it becomes the default namespace. A
                // second entry with the same key makes Add throw.
                if (settings.XMLSettingsContainer.Namespaces.Any())
                {
                    foreach (var nspace in settings.XMLSettingsContainer.Namespaces)
                    {
                        XNamespace xspace = nspace.Value;

                        _namspaces.Add(nspace.Key ?? string.Empty, nspace.Value);
                    }
                }

                // Standalone true becomes "yes" and false becomes "no". XDocument.ToString leaves
                // the declaration out, which is why it is prepended by hand below.
                xDoc = new XDocument(new XDeclaration(settings.XMLSettingsContainer.Version,
                                                      settings.XMLSettingsContainer.Encoding,
                                                      settings.XMLSettingsContainer.Standalone ? "yes" : "no"));




                // Top-level fields have ParentId 0 and a Field name. They are ordered by Index,
                // with null counting as 0, and the stable sort keeps list order on ties. An
                // XDocument accepts a single root element, so these fields must produce exactly
                // one, or Add throws InvalidOperationException.
                if (settings.Data != null && settings.Data.Any())
                {
                    foreach (var item in from MappedField f in settings.Data
                                         where f.ParentId == 0 && !string.IsNullOrWhiteSpace(f.Field)
                                         orderby f.Index ?? 0
                                         select f)
                    {
                        AddChildTable(settings, xDoc, item, data);
                    }
                }

                // Elements without a namespace of their own belong to the default namespace that the
                // outermost element declares.
                if (_namspaces.ContainsKey(string.Empty))
                {
                    xDoc.Descendants().Where(e => e.Name.Namespace == XNamespace.None).ToList().ForEach(e => e.Name = _namspaces[string.Empty] + e.Name.LocalName);
                }

                // Encoding.GetEncoding throws for a name it does not recognise, so Encoding must
                // be a valid encoding name.
                if (settings.XMLSettingsContainer.WithHeaderRow)
                {
                    return ChangeToEncoding(xDoc.Declaration + System.Environment.NewLine + xDoc.ToString(), System.Text.Encoding.GetEncoding(settings.XMLSettingsContainer.Encoding));
                }
                else
                {
                    return ChangeToEncoding(xDoc.ToString(), System.Text.Encoding.GetEncoding(settings.XMLSettingsContainer.Encoding));
                }

            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Encodes with Encoding.Default, converts the bytes to the target encoding and decodes
        /// them again. The result is still a string, but holds only characters the target can
        /// represent; the rest come back as replacement characters, so "ü" with "us-ascii" gives
        /// "?".
        /// </summary>
        private string ChangeToEncoding(string input, System.Text.Encoding encoding)
        {
            // Encoding umwandeln für export.
            var @default = System.Text.Encoding.Default;
            var bytes = @default.GetBytes(input);

            var converted = System.Text.Encoding.Convert(@default, encoding, bytes);

            return encoding.GetString(converted);
        }

        /// <summary>
        /// Builds the root. With a ListName, a list element holds one Field element per row of the
        /// field's table; without one, each row element is added to the document itself. The first
        /// element created takes an xmlns attribute for each registered namespace, and the field's
        /// own XMLNamespace is applied only to that first element.
        /// </summary>
        private void AddChildTable(MetadataContainer settings, XDocument parentnode, MappedField parentfield, DataSet data)
        {
            XElement lelement = null;

            if (!string.IsNullOrWhiteSpace(parentfield.ListName))
            {
                if (!_namespacesAdded)
                {
                    List<XAttribute> attributeToAdd = new List<XAttribute>();

                    foreach (var item in _namspaces)
                    {
                        if (string.IsNullOrWhiteSpace(item.Key))
                        {
                            // A blank key is written as a plain xmlns attribute, and any other key
                            // as xmlns:key.
                            attributeToAdd.Add(new XAttribute("xmlns", item.Value));
                        }
                        else
                        {
                            attributeToAdd.Add(new XAttribute(XNamespace.Xmlns + item.Key, item.Value));
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(parentfield.XMLNamespace))
                    {
                        // XMLNamespace must be a registered key here, or the dictionary lookup
                        // throws.
                        lelement = new XElement(_namspaces[parentfield.XMLNamespace] + parentfield.ListName, attributeToAdd.ToArray());
                    }
                    else
                    {
                        lelement = new XElement(parentfield.ListName, attributeToAdd.ToArray());
                    }


                    _namespacesAdded = true;
                }
                else
                {
                    lelement = new XElement(parentfield.ListName);
                }

                parentnode.Add(lelement);
            }


            // DataTableCollection returns null for an unknown table name, so Table must name a
            // table in the DataSet. An empty table yields no row elements.
            foreach (var row in from DataRow r in data.Tables[parentfield.Table].Rows select r)
            {
                XElement relement;

                // Declarations are still unplaced here only when no list element was created, so
                // the first row element carries them.
                if (!_namespacesAdded)
                {
                    List<XAttribute> attributeToAdd = new List<XAttribute>();


                    foreach (var item in _namspaces)
                    {
                        if (string.IsNullOrWhiteSpace(item.Key))
                        {
                            attributeToAdd.Add(new XAttribute("xmlns", item.Value));
                        }
                        else
                        {
                            attributeToAdd.Add(new XAttribute(XNamespace.Xmlns + item.Key, item.Value));
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(parentfield.XMLNamespace))
                    {
                        relement = new XElement(_namspaces[parentfield.XMLNamespace] + parentfield.Field, attributeToAdd.ToArray());
                    }
                    else
                    {
                        relement = new XElement(parentfield.Field, attributeToAdd.ToArray());
                    }


                    _namespacesAdded = true;
                }
                else
                {
                    relement = new XElement(parentfield.Field);
                }

                if (lelement != null)
                {
                    lelement.Add(relement);
                }
                else
                {
                    parentnode.Add(relement);
                }

                // Fills the row element from the child fields of this mapping.
                AddChildData(settings.Data, parentfield, relement, row, data);
            }
        }
        /// <summary>
        /// Nested counterpart for a field without a column. It finds or creates the container named
        /// ListName, or Field when ListName is blank, by checking the parent itself, then its
        /// direct children, and finally adding a new child. Names are compared in no namespace.
        /// </summary>
        private void AddChildTable(List<MappedField> allData, XElement parentnode, MappedField parentfield, DataSet data)
        {
            XElement lelement = null;

            if (!string.IsNullOrWhiteSpace(parentfield.ListName))
            {
                if (parentnode.Name == parentfield.ListName)
                {
                    lelement = parentnode;
                }

                if (lelement == null)
                {
                    lelement = parentnode.Element(parentfield.ListName);
                }

                if (lelement == null)
                {
                    lelement = new XElement(parentfield.ListName);
                    parentnode.Add(lelement);
                }
            }
            else
            {
                if (parentnode.Name == parentfield.Field)
                {
                    lelement = parentnode;
                }

                if (lelement == null)
                {
                    lelement = parentnode.Element(parentfield.Field);
                }

                if (lelement == null)
                {
                    lelement = new XElement(parentfield.Field);
                    parentnode.Add(lelement);
                }
            }


            // When the container itself has the row's name, the first row writes into that
            // element and later rows get their own sibling elements after it.
            XElement last = null;
            // All rows of the table are written under this parent, whichever parent row is being
            // filled. With no rows and no ListName, the container found or created above stays as
            // an empty element.
            foreach (var row in from DataRow r in data.Tables[parentfield.Table].Rows select r)
            {
                XElement relement = null;
                if (lelement.Name == parentfield.Field && last == null)
                {
                    relement = lelement;
                }

                if (relement == null)
                {
                    relement = new XElement(parentfield.Field);
                    // Here last is already set, because the first pass used the container itself.
                    if (lelement.Name == parentfield.Field)
                    {
                        last.AddAfterSelf(relement);
                    }
                    else
                    {
                        lelement.Add(relement);
                    }
                }

                last = relement;

                AddChildData(allData, parentfield, relement, row, data);
            }
        }

        /// <summary>
        /// Adds the children of parentfield (those whose ParentId equals its Id), ordered by Index
        /// with null as 0, to one row element. A child without Column opens a nested table; a child
        /// with Column becomes an element or attribute holding that column's value from the row.
        /// </summary>
        private void AddChildData(List<MappedField> allData, MappedField parentfield, XElement relement, DataRow row, DataSet data)
        {

            foreach (var field in from MappedField f in allData
                                  where f.ParentId == parentfield.Id && !string.IsNullOrWhiteSpace(f.Field)
                                  orderby f.Index ?? 0
                                  select f)
            {
                if (string.IsNullOrWhiteSpace(field.Column))
                {
                    AddChildTable(allData, relement, field, data);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(field.Field))
                    {
                        XName xmlname = null;
                        object value = "DUMMY";

                        // Only elements take a namespace, and only when XMLNamespace is a
                        // registered key. Attributes and unknown keys stay without one, and Parse
                        // later moves namespace-less elements into the default namespace.
                        if (!field.IsAttribute && !string.IsNullOrWhiteSpace(field.XMLNamespace) && _namspaces.ContainsKey(field.XMLNamespace))
                        {
                            xmlname = _namspaces[field.XMLNamespace] + field.Field;
                        }
                        else
                        {
                            xmlname = field.Field;
                        }

                        // A FreeField writes its fixed Value in every row instead of a column
                        // value. Otherwise Column must exist in the row, or the DataRow indexer
                        // throws ArgumentException.
                        value = FormatValue(field.FreeField ? field.Value : row[field.Column], field);

                        // A null value gives an empty element, but XAttribute rejects null with
                        // ArgumentNullException, so an attribute needs a non-null formatted value.
                        var newnode = field.IsAttribute ? (object)new XAttribute(xmlname, value) : new XElement(xmlname, value);

                        // Fields that share a ListName are grouped in one wrapper element. It is
                        // created on first use and reused afterwards, so two fields with ListName
                        // "Adr" end up inside a single Adr element.
                        if (!string.IsNullOrWhiteSpace(field.ListName))
                        {
                            XName name = null;

                            if (!string.IsNullOrWhiteSpace(field.XMLNamespaceListe) && _namspaces.ContainsKey(field.XMLNamespaceListe))
                            {
                                name = _namspaces[field.XMLNamespaceListe] + field.ListName;
                            }
                            else
                            {
                                name = field.ListName;
                            }

                            var e = relement.Element(name);
                            if (e == null)
                            {
                                if (!string.IsNullOrWhiteSpace(field.XMLNamespaceListe) && _namspaces.ContainsKey(field.XMLNamespaceListe))
                                {
                                    e = new XElement(name, newnode);
                                }
                                else
                                {
                                    e = new XElement(name, newnode);
                                }

                                relement.Add(e);
                            }
                            else
                            {
                                e.Add(newnode);
                            }
                        }
                        else
                        {
                            relement.Add(newnode);
                        }
                    }
                }
            }
        }
        private object FormatValue(object value, MappedField field)
        {
            if (value == null)
            {
                return null;
            }
            if (value.Equals(System.DBNull.Value))
            {
                return null;
            }

            if (value.ToString().StartsWith("@") && _variablen != null)
            {
                if (_variablen.ContainsKey(value.ToString()))
                {
                    value = _variablen[value.ToString()];
                }
            }

            if (string.IsNullOrWhiteSpace(field.Format))
            {
                return value;
            }
            else
            {


                // Format is first tried as a culture name, so "de-DE" formats decimal 3.5 as
                // "3,5". When creating the culture throws, the exception is caught and Format is
                // used as a format string instead, so a pattern such as "0.00" turns 3.5 into
                // "3.50".
                System.Globalization.CultureInfo provider = null;

                try
                {
                    provider = System.Globalization.CultureInfo.CreateSpecificCulture(field.Format);
                }
                catch (System.Exception)
                {
                }


                if (provider == null)
                {
                    if (field.DataType == "System.Int32")
                    {
                        var intValue = System.Convert.ToInt32(value);

                        return intValue.ToString(field.Format);
                    }
                    else if (field.DataType == "System.Int16")
                    {
                        // Int16 values are converted to Int32 before formatting, which leaves the
                        // digits unchanged.
                        var intValue = System.Convert.ToInt32(value);

                        return intValue.ToString(field.Format);
                    }
                    else if (field.DataType == "System.DateTime")
                    {
                        var dateTimeValue = System.Convert.ToDateTime(value);

                        return dateTimeValue.ToString(field.Format);
                    }
                    else if (field.DataType == "System.Decimal")
                    {
                        var decimalValue = System.Convert.ToDecimal(value);

                        return decimalValue.ToString(field.Format);
                    }
                    else if (field.DataType == "System.Boolean")
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
                else
                {
                    if (field.DataType == "System.Int32")
                    {
                        var intValue = System.Convert.ToInt32(value);

                        return intValue.ToString(provider);
                    }
                    else if (field.DataType == "System.Int16")
                    {
                        var intValue = System.Convert.ToInt32(value);

                        return intValue.ToString(provider);
                    }
                    else if (field.DataType == "System.DateTime")
                    {
                        var dateTimeValue = System.Convert.ToDateTime(value);

                        // With a culture, dates use that culture's general pattern: short date
                        // plus long time.
                        return dateTimeValue.ToString(provider);
                    }
                    else if (field.DataType == "System.Decimal")
                    {
                        var decimalValue = System.Convert.ToDecimal(value);

                        return decimalValue.ToString(provider);
                    }
                    else if (field.DataType == "System.Boolean")
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
            }

            // Reached when Format is set and DataType matches none of the cases above, or is
            // System.Boolean; such a value comes out null.
            return null;
        }
    }
}
