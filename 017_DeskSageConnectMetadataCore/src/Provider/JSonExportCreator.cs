/*
 * Converts a DataSet into JSON by reusing the XML exporter and turning its output into JSON with
 * Json.NET. Before the export it switches the metadata settings to plain elements: no header row,
 * no namespaces and no attribute fields. It restores the caller's settings afterwards. The private
 * helpers build a JSonObject tree from MappedField entries. AddChildTable adds one element per
 * table row, and AddChildData fills each element from child fields in Index order. The two recurse
 * into each other for nested tables, and FormatValue renders each cell value.
 */
using Desk.SageConnect.Metadata.Core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    internal class JSonExportCreator
    {
        /// <summary>
        /// Variable map stored at construction and passed unchanged to the XML exporter on every
        /// Parse call.
        /// </summary>
        private Dictionary<string, string> _variablen;

        public static JSonExportCreator Create(Dictionary<string, string> variablen)
        {
            return new JSonExportCreator(variablen);
        }

        public JSonExportCreator(Dictionary<string, string> variablen)
        {
            _variablen = variablen;
        }

        /// <summary>
        /// Builds JSON by first producing XML through the XML exporter and converting that XML node
        /// to JSON. Any failure is passed on to the caller as the exception.
        /// </summary>
        public string Parse(MetadataContainer settings, DataSet data)
        {
            // First Create XMl File and add it to JSON
            try
            {
                // Antwort XML erzeugen
                object settingsHelp = settings.XMLSettingsContainer.Clone();
                // Keeps the Copy() of each field so the list can be swapped back after IsAttribute
                // is changed on the live items below.
                var datacopy = settings.Data.Select(c => c.Copy()).ToList();
                XmlDocument doc = new XmlDocument();
                try
                {
                    settings.XMLSettingsContainer.WithHeaderRow = false;
                    settings.XMLSettingsContainer.Namespaces = new List<XMLNamespace>();
                    // Turning attributes off makes every value a plain XML element, because
                    // Json.NET's SerializeXmlNode would otherwise emit attributes as "@"-prefixed
                    // properties.
                    settings.Data.ForEach(d => d.IsAttribute = false);

                    var xml = XMLExportCreator.Create(_variablen).Parse(settings, data);
                    doc.LoadXml(xml);
                }
                finally
                {
                    // Restores the caller's settings, also when XML generation throws.
                    settings.XMLSettingsContainer = settingsHelp as XMLSettingsContainer;
                    settings.Data = datacopy;
                }

                // SerializeXmlNode returns compact JSON; parsing it and calling ToString on the
                // resulting token re-emits it indented.
                var output = JsonConvert.DeserializeObject(JsonConvert.SerializeXmlNode(doc)).ToString();
                return output;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace of the XML or JSON failure.
                throw;
            }
        }

        /// <summary>
        /// Adds one element named parentfield.Field for each row of the table named
        /// parentfield.Table. When ListName is set, all these elements go under one wrapper node;
        /// otherwise they go straight under parentnode. Example: a table with 3 rows, ListName
        /// "Items" and Field "Item" gives one "Items" node holding three "Item" nodes, each filled
        /// by AddChildData.
        /// </summary>
        private void AddChildTable(List<MappedField> allData, JSonObject parentnode, MappedField parentfield, DataSet data)
        {
            JSonObject toAdd = null;
            if (!string.IsNullOrWhiteSpace(parentfield.ListName))
            {
                toAdd = new JSonObject(parentfield.ListName);
                parentnode.Add(toAdd);
            }
            foreach (DataRow row in data.Tables[parentfield.Table].Rows.OfType<DataRow>())
            {
                var element = new JSonObject(parentfield.Field);
                if (toAdd == null)
                    parentnode.Add(element);
                else
                    toAdd.Add(element);
                AddChildData(allData, parentfield, element, row, data);
            }
        }

        /// <summary>
        /// Child fields are those whose ParentId equals the parent's Id and whose Field is not
        /// empty, taken in ascending Index order. A child without Column stands for a nested table,
        /// and the method recurses through AddChildTable with the current element as the new
        /// parent.
        /// </summary>
        private void AddChildData(List<MappedField> allData, MappedField parentfield, JSonObject relement, DataRow row, DataSet data)
        {
            var fieldenum = allData
                .Where(f => f.ParentId == parentfield.Id && !string.IsNullOrWhiteSpace(f.Field))
                .OrderBy(a => a.Index);
            foreach (var field in fieldenum)
            {
                if (string.IsNullOrWhiteSpace(field.Column))
                {
                    AddChildTable(allData, relement, field, data);
                    continue;
                }
                if (string.IsNullOrWhiteSpace(field.Field))
                    continue;

                JSonObject append = null;
                // Attribute fields are marked by a "_" prefix on the property name.
                if (field.IsAttribute)
                    append = new JSonObject("_" + field.Field, FormatValue(row[field.Column], field));
                else
                    append = new JSonObject(field.Field, FormatValue(row[field.Column], field));
                // Fields that share a ListName within one element are grouped: the wrapper is
                // created for the first such field and reused by the later ones, so fields A and B
                // with ListName "L" end up as one L node containing A and B.
                if (!string.IsNullOrWhiteSpace(field.ListName))
                {
                    var listelement = relement.Element(field.ListName);
                    if (listelement == null)
                    {
                        listelement = new JSonObject(field.ListName);
                        relement.Add(listelement);
                    }
                    listelement.Add(append);
                }
                else
                    relement.Add(append);
            }
        }

        /// <summary>
        /// Null and DBNull give null, and an empty Format returns the raw value. Otherwise Format
        /// is first tried as a culture name, so "de-DE" with decimal 1.5 gives "1,5". If creating
        /// the culture throws, Format is used as a .NET format string for the value's declared
        /// DataType.
        /// </summary>
        private object FormatValue(object value, MappedField field)
        {
            if (value == null)
                return null;
            if (value.Equals(DBNull.Value))
                return null;

            if (string.IsNullOrWhiteSpace(field.Format))
                return value;

            CultureInfo inf = null;
            try
            {
                inf = CultureInfo.CreateSpecificCulture(field.Format);
            }
            catch (Exception)
            {
            }

            // The empty catch above leaves inf null, which selects the format-string branch here.
            if (inf == null)
            {
                if (field.DataType == typeof(Int32).FullName)
                    return Convert.ToInt32(value).ToString(field.Format);
                if (field.DataType == typeof(Int16).FullName)
                    return Convert.ToInt32(value).ToString(field.Format);
                if (field.DataType == typeof(DateTime).FullName)
                    return Convert.ToDateTime(value).ToString(field.Format);
                if (field.DataType == typeof(decimal).FullName)
                    return Convert.ToDecimal(value).ToString(field.Format);
            }
            else
            {
                if (field.DataType == typeof(Int32).FullName)
                    return Convert.ToInt32(value).ToString(inf);
                if (field.DataType == typeof(Int16).FullName)
                    return Convert.ToInt32(value).ToString(inf);
                if (field.DataType == typeof(DateTime).FullName)
                    return Convert.ToDateTime(value).ToString(inf);
                if (field.DataType == typeof(decimal).FullName)
                    return Convert.ToDecimal(value).ToString(inf);
            }
            // A DataType other than the four listed gives null even for a non-null value when a
            // Format is set.
            return null;
        }
    }
}
