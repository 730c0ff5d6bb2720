/*
 * Runs the metadata editor's presenter in a separate host through Admin_Host and takes one
 * definition through New, Save, Copy, Save and Delete in the generic import folder. Each step is
 * checked against the presenter's model and the .scmd files on disk. At the end a fresh presenter
 * loads the folder to confirm that only the original remains.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Metadata.UI.Models;
using Desk.SageConnect.Metadata.UI.Presenter;
using Desk.SageConnect.Metadata.UI.Views;
using Xunit;

namespace SageConnect.Tests
{
    public class MetadataUI_EditPresenterTests
    {
        [Fact]
        public void NewCopySaveDelete_OnMetadataFolder()
        {
            Admin_Host.Run("MetadataUIHost", EditDefinitions);
        }

        /// <summary>
        /// The editor as the administration hosts it: files only, no ERP login.
        /// </summary>
        private static void EditDefinitions()
        {
            var log = new LogProvider();
            // CheckDirectories must succeed first; after that, MDGenericImportDirectory names the
            // folder the editor saves into.
            Assert.True(DirectorieProvider.Create(log).CheckDirectories());
            var folder = DirectorieProvider.MDGenericImportDirectory;

            var model = new EditModel();
            var presenter = new EditPresenter(new EditView(null, log), null, log, model);
            presenter.Load();
            Assert.Empty(model.Container);

            // The dialog asks for name, region and provider (in this order) and defaults to Import.
            Admin_Host.WithDialogs(form =>
            {
                // The second text box, the region, is left empty, which is why NameAlphabetical
                // shows two spaces between provider and name.
                var texts = Admin_Host.All(form).OfType<TextBox>().ToList();
                texts[0].Text = "Aufträge";
                texts[2].Text = "Shop";
                form.AcceptButton.PerformClick();
            }, presenter.Click_New);
            var original = model.CurrentContainer;
            Assert.Equal("Shop  Aufträge", original.NameAlphabetical);
            presenter.Click_Save();
            Assert.True(File.Exists(Path.Combine(folder, original.Id + ".scmd")));

            presenter.Click_Copy();
            var copy = model.CurrentContainer;
            Assert.NotEqual(original.Id, copy.Id);
            // The copy gets a fresh id, and its name gets a " - Kopie" suffix.
            Assert.Equal("Aufträge - Kopie", copy.Name);
            presenter.Click_Save();
            Assert.Equal(2, Directory.GetFiles(folder, "*.scmd").Length);

            // Delete removes the current definition's file and clears the selection, while the
            // saved original stays on disk.
            presenter.ClickDelete();
            Assert.Null(model.CurrentContainer);
            Assert.False(File.Exists(Path.Combine(folder, copy.Id + ".scmd")));

            var reloaded = new EditModel();
            new EditPresenter(new EditView(null, log), null, log, reloaded).Load();
            Assert.Equal("Aufträge", reloaded.Container.Single().Name);
        }
    }
}
