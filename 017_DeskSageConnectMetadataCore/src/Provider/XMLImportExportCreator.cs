/*
 * Derives a field tree from a sample XML document and stores it in a container's Data. Each
 * distinct element name under a parent becomes one MappedField, and its attributes become child
 * fields. Id is the field's 1-based position in the list, and ParentId is the Id of the enclosing
 * field, or 0 at the top. Only Field, Id and ParentId are set.
 */
using Desk.SageConnect.Metadata.Core.Models;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    internal class XMLImportExportCreator
    {
        public static XMLImportExportCreator Create()
        {
            return new XMLImportExportCreator();
        }

        public void Parse(MetadataContainer settings, string xmlString)
        {
            XmlDocument xDoc = new XmlDocument();
            // With XmlResolver set to null, no external DTDs or entities are fetched while
            // loading.
            xDoc.XmlResolver = null;
            xDoc.LoadXml(xmlString);

            // Existing mappings are replaced, not merged.
            settings.Data = new List<MappedField>();
            ReadXMLProperties(xDoc, settings.Data);
        }
        public static void ReadXMLProperties(XmlNode xmlData, List<MappedField> result, int index = 0)
        {
            if (xmlData.HasChildNodes)
            {
                var childs = xmlData.ChildNodes;
                // tempID is the Id of the field for xmlData, which is the parent of each field
                // added in this call.
                var tempID = index;

                for (int i = 0; i <= childs.Count - 1; i++)
                {
                    string currentname;
                    XmlNode subnode = xmlData.ChildNodes[i];
                    if (subnode.NodeType != System.Xml.XmlNodeType.Comment &&
                        subnode.NodeType != System.Xml.XmlNodeType.DocumentFragment &&
                        subnode.NodeType != System.Xml.XmlNodeType.EndEntity &&
                        subnode.NodeType != System.Xml.XmlNodeType.Entity &&
                        subnode.NodeType != System.Xml.XmlNodeType.XmlDeclaration)
                    {
                        // Text, whitespace and CDATA nodes have names starting with #, so they add
                        // no field, and a name already present under this parent is not added
                        // twice.
                        currentname = subnode.LocalName;

                        // prüfen ob der name bereits existiert


                        if (!result.Any(x => x.ParentId == tempID && x.Field == currentname)
                            && !currentname.StartsWith("#"))
                        {
                            // In a list filled only by this method, Ids equal list positions, so
                            // Count + 1 is the next Id.
                            var newparentid = result.Count + 1;

                            result.Add(new MappedField() { Field = currentname, ParentId = tempID, Id = newparentid });

                            // Attribute durchgehen
                            if (subnode.Attributes != null && subnode.Attributes.Count > 0)
                            {
                                foreach (XmlAttribute attr in subnode.Attributes)
                                {
                                    // Skips namespace declarations and prefixed attributes, so
                                    // only unprefixed attributes become fields, once each.
                                    if (!attr.Name.StartsWith("xmlns")
                                    && !attr.Name.Contains(":")
                                    && !result.Any(x => x.ParentId == newparentid && x.Field == attr.Name)
                                    && !attr.Name.StartsWith("#"))
                                    {
                                        result.Add(new MappedField() { Field = attr.LocalName, ParentId = newparentid, Id = result.Count + 1 });
                                    }
                                }
                                ReadXMLProperties(subnode, result, newparentid);

                            }
                            else
                            {
                                // The field just added is the last in the list, so this passes the
                                // same Id as newparentid.
                                ReadXMLProperties(subnode, result, result.LastOrDefault()?.Id ?? index);
                            }
                        }
                        else
                        {
                            // A repeated sibling, such as a second Pos element, walks into the
                            // field already recorded, so children that appear only in later
                            // repeats are still added. Attributes are read only on the first
                            // occurrence.
                            if (!currentname.StartsWith("#"))
                            {
                                ReadXMLProperties(subnode, result, result.FirstOrDefault(x => x.ParentId == tempID && x.Field == currentname).Id);
                            }
                        }
                    }
                }
            }
        }
    }

}
