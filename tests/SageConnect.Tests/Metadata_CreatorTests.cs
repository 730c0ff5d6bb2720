/*
 * Tests for the metadata import and export creators. Import creators read an XML or JSON sample
 * file and fill a MetadataContainer with a flat list of fields, each linked to its parent by
 * ParentId. Export creators take a mapping and a DataSet and emit XML or JSON. The export tests
 * share the ExportMapping and ExportData fixtures: an Order list over the Orders table with a Nr
 * column, an id attribute and a Kunde free field whose value is the variable "@Kunde".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Desk.SageConnect.Metadata.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Models;
using Desk.SageConnect.Metadata.Core.Provider;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SageConnect.Tests
{
    public class Metadata_CreatorTests
    {
        private static string WriteSample(string text)
        {
            // GetTempFileName already creates an empty file; the caller deletes it after parsing.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void ImportCreator_Xml_BuildsFieldTree()
        {
            var sample = "<Orders><Order id=\"1\"><Nr>A</Nr></Order><Order id=\"2\"><Nr>B</Nr></Order></Orders>";
            var file = WriteSample(sample);
            var container = new MetadataContainer();

            // Parse returns the file's text as well as filling the container, so the first
            // assertion compares it with the sample.
            var content = ImportCreator.Create(FormatType.XML).Parse(container, file);
            File.Delete(file);

            Assert.Equal(sample, content);
            // Repeated elements merge into one field; the attribute becomes a child of its element.
            Assert.Equal(new[] { "Orders:0", "Order:1", "id:2", "Nr:2" }, container.Data.Select(f => f.Field + ":" + f.ParentId));
        }

        [Fact]
        public void ImportCreator_Json_BuildsFieldTree()
        {
            var file = WriteSample("{\"Orders\":[{\"Nr\":\"A\",\"Pos\":[{\"Art\":\"X\"}]},{\"Nr\":\"B\"}]}");
            var container = new MetadataContainer();

            ImportCreator.Create(FormatType.JSON).Parse(container, file);
            File.Delete(file);

            // The second order adds no new field. Art's parent 3 is Pos, the third field found.
            Assert.Equal(new[] { "Orders:0", "Nr:1", "Pos:1", "Art:3" }, container.Data.Select(f => f.Field + ":" + f.ParentId));
            // The Orders array is marked as a list.
            Assert.True(container.Data[0].IsList);
        }

        private static MetadataContainer ExportMapping()
        {
            return new MetadataContainer
            {
                Data = new List<MappedField>
                {
                    new MappedField { Id = 1, ParentId = 0, Field = "Order", ListName = "Orders", Table = "Orders" },
                    new MappedField { Id = 2, ParentId = 1, Field = "Nr", Table = "Orders", Column = "Nr" },
                    new MappedField { Id = 3, ParentId = 1, Field = "id", Table = "Orders", Column = "Id", IsAttribute = true },
                    new MappedField { Id = 4, ParentId = 1, Field = "Kunde", Table = "Orders", Column = "X", FreeField = true, Value = "@Kunde" }
                }
            };
        }

        private static DataSet ExportData()
        {
            var table = new DataTable("Orders");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Nr", typeof(string));
            table.Rows.Add(1, "A");
            table.Rows.Add(2, "B");
            var data = new DataSet();
            data.Tables.Add(table);
            return data;
        }

        [Fact]
        public void XMLExportCreator_WritesRowsWithAttributesAndVariables()
        {
            // The dictionary resolves the Kunde free field's "@Kunde" value to K1 in every row.
            var xml = XMLExportCreator.Create(new Dictionary<string, string> { { "@Kunde", "K1" } }).Parse(ExportMapping(), ExportData());

            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>", xml);
            var orders = XDocument.Parse(xml).Root.Elements("Order").ToList();
            Assert.Equal(2, orders.Count);
            // The id attribute takes the Id column, so the second row gives "2".
            Assert.Equal("2", orders[1].Attribute("id").Value);
            Assert.Equal("B", orders[1].Element("Nr").Value);
            Assert.Equal("K1", orders[1].Element("Kunde").Value);
        }

        [Fact]
        public void XMLExportCreator_NestedRowsGetOwnElementsInTheDefaultNamespace()
        {
            var mapping = ExportMapping();
            // Pos is a child element over its own table with no key to Orders, so both Pos rows
            // are expected under the first Order.
            mapping.Data.Add(new MappedField { Id = 5, ParentId = 1, Field = "Pos", Table = "Pos" });
            mapping.Data.Add(new MappedField { Id = 6, ParentId = 5, Field = "Art", Table = "Pos", Column = "Art" });
            // An empty key declares the default namespace, so every element, nested ones included,
            // is expected in urn:auftrag.
            mapping.XMLSettingsContainer.Namespaces.Add(new XMLNamespace { Key = "", Value = "urn:auftrag" });
            var data = ExportData();
            var pos = data.Tables.Add("Pos");
            pos.Columns.Add("Art");
            pos.Rows.Add("X");
            pos.Rows.Add("Y");

            var xml = XMLExportCreator.Create(null).Parse(mapping, data);

            XNamespace ns = "urn:auftrag";
            var order = XDocument.Parse(xml).Root.Elements(ns + "Order").First();
            Assert.Equal(new[] { "X", "Y" }, order.Elements(ns + "Pos").Select(p => (string)p.Element(ns + "Art")));
        }

        [Fact]
        public void ExportCreators_TableMissingFromTheData_Throw()
        {
            // An empty DataSet has no Orders table for the mapping's rows.
            Assert.ThrowsAny<Exception>(() => XMLExportCreator.Create(null).Parse(ExportMapping(), new DataSet()));
            Assert.ThrowsAny<Exception>(() => JSonExportCreator.Create(null).Parse(ExportMapping(), new DataSet()));
        }

        [Fact]
        public void JSonExportCreator_WritesRowsAndRestoresMapping()
        {
            var mapping = ExportMapping();

            // The same mapping instance is kept so that its fields can be inspected after the
            // export.
            var json = JSonExportCreator.Create(null).Parse(mapping, ExportData());

            // The JSON nests the Order array under the ListName "Orders", and the attribute
            // becomes an ordinary string property.
            var order = JObject.Parse(json)["Orders"]["Order"][1];
            Assert.Equal("B", (string)order["Nr"]);
            Assert.Equal("2", (string)order["id"]);
            // The attributes are switched off only while the XML is built.
            Assert.True(mapping.Data[2].IsAttribute);
        }
    }
}
