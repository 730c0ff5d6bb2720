/*
 * Checks file-name templates: {field:Table.Column} takes the value from the table's row,
 * {date:format} formats the current time, and a field that does not exist is replaced by nothing.
 * With no table at all the result is an empty name, even for a template made only of a placeholder
 * and an extension.
 */
using System;
using System.Data;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Provider;
using Xunit;

namespace SageConnect.Tests
{
    public class Core_FileNameCreatorTests
    {
        [Fact]
        public void CreateFileName_FillsFieldAndDateAndDropsUnknownFields()
        {
            var data = new DataSet();
            var kopf = data.Tables.Add("Kopf");
            kopf.Columns.Add("Belegnummer");
            kopf.Rows.Add("4711");

            var name = FileNameCreator.Create(LogProvider.DefaultLogger)
                .CreateFileName(data, "Beleg_{field:Kopf.Belegnummer}_{date:yyyy}{field:Kopf.Fehlt}.xml");

            Assert.Equal($"Beleg_4711_{DateTime.Now:yyyy}.xml", name);
            // No extension is added when the template has none: the result is just 'Beleg_4711'.
            Assert.Equal("Beleg_4711", FileNameCreator.Create(LogProvider.DefaultLogger).CreateFileName(data, "Beleg_{field:Kopf.Belegnummer}"));
        }

        [Fact]
        public void CreateFileName_WithoutData_GivesEmptyName()
        {
            Assert.Equal(string.Empty, FileNameCreator.Create(LogProvider.DefaultLogger).CreateFileName(new DataSet(), "{guid}.xml"));
        }
    }
}
