/*
 * Drives BuchungsimportView and ZahlungsartSettingsView without a user by reading their private
 * fields and invoking their private event handlers through reflection. ClickImport runs the import
 * handler while a timer closes the other open forms, and the tests then check what the parse
 * delegate received and what the view's labels and file button show. The last test edits the
 * settings in the view's property grid and cancels, then checks the plug-in's own settings object.
 */
using Desk.Buchungsimport.IPlugIn;
using Desk.Buchungsimport.UI.Childs;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Buchungsimport.Tests
{
    /// <summary>
    /// "Import durchführen" of the import view with a test double of the plug-in's parse method.
    /// The view's message boxes are closed by a timer; the session list then reaches the missing
    /// database and is only logged.
    /// </summary>
    public class Buchungsimport_ImportViewTests
    {
        /// <summary>
        /// Looks up a private instance field by name and casts it to Control; a misspelt name gives
        /// a null FieldInfo, so the call on it throws NullReferenceException.
        /// </summary>
        private static Control Field(BuchungsimportView view, string name)
            => (Control)typeof(BuchungsimportView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

        private static void ClickImport(BuchungsimportView view)
        {
            // The timer is disposed when the handler returns, so its 300 ms ticks do not reach
            // later tests.
            using (var timer = new Timer { Interval = 300 })
            {
                // Each tick closes every open form except the view itself, so a dialog opened
                // during the click does not block the test.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != view).ToList().ForEach(f => f.Close());
                timer.Start();
                // The handler is called directly with a null sender and EventArgs.Empty; an
                // exception it throws arrives wrapped in TargetInvocationException.
                typeof(BuchungsimportView).GetMethod("btnImport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
            }
        }

        [Fact]
        public void Import_Booked_ShowsStapelIDAndClearsFile()
        {
            var plugIn = new Buchungsimport_TestPlugIn();
            string parsedFile = null;
            // Records the file name the view passes in, so the assertion below can check it;
            // StapelID 42 is expected to appear in the label as the text "42".
            plugIn.Parse = (file, date) => { parsedFile = file; return new ParseImportFileResult { StapelID = 42 }; };

            using (var view = new BuchungsimportView(plugIn.ParseImportFile, plugIn.Name))
            {
                // The file button's text stands for the chosen file, so setting it is enough to
                // select the import file.
                Field(view, "btnOpenFile").Text = "/tmp/import.csv";
                ClickImport(view);

                Assert.Equal("/tmp/import.csv", parsedFile);
                Assert.Equal("42", Field(view, "lblStapelIDValue").Text);
                Assert.True(string.IsNullOrEmpty(Field(view, "btnOpenFile").Text));
            }
        }

        [Fact]
        public void Import_ParseError_KeepsFileAndShowsNoStapelID()
        {
            var plugIn = new Buchungsimport_TestPlugIn();
            // StapelID -1 together with an exception marks a failed parse, so the label must stay
            // unchanged and the file must stay selected.
            plugIn.Parse = (file, date) => new ParseImportFileResult { StapelID = -1, Exception = new FormatException("Zeile 3") };

            using (var view = new BuchungsimportView(plugIn.ParseImportFile, plugIn.Name))
            {
                // Taken before the click, so the check compares against whatever the view showed
                // at the start.
                string before = Field(view, "lblStapelIDValue").Text;
                Field(view, "btnOpenFile").Text = "/tmp/import.csv";
                ClickImport(view);

                Assert.Equal(before, Field(view, "lblStapelIDValue").Text);
                Assert.Equal("/tmp/import.csv", Field(view, "btnOpenFile").Text);
            }
        }

        [Fact]
        public void Import_ConfigViewWithoutConfig_CallsItsParseMethod()
        {
            // The sentinel is overwritten only if the three-parameter delegate is called; a null
            // afterwards shows that the view called it with no config.
            string parsedConfig = "nicht aufgerufen";
            Func<string, DateTime, string, ParseImportFileResult> parse = (file, date, config) => { parsedConfig = config; return new ParseImportFileResult { StapelID = 7 }; };

            using (var view = new BuchungsimportView(parse, "Testdienstleister"))
            {
                Field(view, "btnOpenFile").Text = "/tmp/import.csv";
                ClickImport(view);

                Assert.Null(parsedConfig);
                Assert.Equal("7", Field(view, "lblStapelIDValue").Text);
            }
        }

        public class Buchungsimport_TestSettings
        {
            public decimal Gebuehr { get; set; }
        }

        [Fact]
        public void Settings_EditedThenCancelled_LeavesThePlugInsSettings()
        {
            // Gebuehr starts at 1.5; the grid's object is then set to 9 and the edit cancelled,
            // and 1.5 must remain.
            var plugIn = new Buchungsimport_TestPlugIn { Settings = new Buchungsimport_TestSettings { Gebuehr = 1.5m } };

            using (var view = new ZahlungsartSettingsView(plugIn))
            {
                typeof(ZahlungsartSettingsView).GetMethod("ZahlungsartSettingsView_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                var grid = (DevExpress.XtraVerticalGrid.PropertyGridControl)typeof(ZahlungsartSettingsView).GetField("propertyGridControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                ((Buchungsimport_TestSettings)grid.SelectedObject).Gebuehr = 9m;
                // The assertion after this holds only if the grid edited an object other than the
                // plug-in's own Settings instance.
                typeof(ZahlungsartSettingsView).GetMethod("btnCancel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
            }

            Assert.Equal(1.5m, ((Buchungsimport_TestSettings)plugIn.Settings).Gebuehr);
        }
    }
}
