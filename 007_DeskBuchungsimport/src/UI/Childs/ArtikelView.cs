/*
 * Loads the article list into one binding source that feeds both the read-only grid and the detail
 * editors, so selecting a grid row shows that article below. Saving asks for confirmation, then
 * saves only the currently selected article.
 */
using System;
using System.Collections.Generic;
using Desk.Buchungsimport.OL.Data;
using Desk.Buchungsimport.Tools;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Sagede.OfficeLine.Data.Entities.Main;

namespace Desk.Buchungsimport.UI.Childs
{
    public partial class ArtikelView : RibbonForm
    {
        public ArtikelView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because SetData assigns to the binding source it
            // creates.
            SetData();
        }

        private void SetData()
        {
            try
            {
                IEnumerable<ArtikelItem> artikels = OfficeLineEntities.LoadArtikeList();
                oLArtikelBindingSource.DataSource = artikels;
            }
            catch (Exception e)
            {
                // On failure the exception is only logged, and the form opens with no rows.
                Logger.LogException(e, "ArtikelView-SetData");
            }
            finally
            {
                // Sits in finally so the splash form is closed whether loading succeeds or fails.
                SplashScreenManager.CloseForm(false);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("Möchten Sie die aktuelle Änderung speichern?", "Änderung speichern?", System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Current is the grid's selected row. It is null when the list is empty, and then
                // Save is skipped.
                ArtikelItem curArt = (ArtikelItem)oLArtikelBindingSource.Current;
                if (curArt != null)
                {
                    curArt.Save();
                }
            }
        }

        private void ArtikelView_Load(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
