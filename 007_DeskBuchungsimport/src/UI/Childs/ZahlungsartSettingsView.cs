/*
 * Dialog for editing one plug-in's settings and the Beleg field it uses for matching
 * (TransactionIDFieldName). On load it shows a copy of the plug-in's settings in a property grid
 * and lists Beleg property names, an Email-Adresse entry and the VKBeleg user-defined fields. It
 * preselects the stored field, picking the combo by the USER_ prefix. Saving validates the active
 * combo, writes the settings as JSON with the field name into one row per Mandant and plug-in, and
 * then hands the edited object to the plug-in.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Desk.Buchungsimport.IPlugIn;
using Desk.Buchungsimport.OL;
using Desk.Buchungsimport.Tools;
using Sagede.Core.Tools;
using Sagede.OfficeLine.Wawi.BelegEngine;
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace Desk.Buchungsimport.UI.Childs
{
    public partial class ZahlungsartSettingsView : XtraForm
    {
        public IDeskPlugIn PlugIn { get; set; }
        public string PlugInName { get; set; }

        /// <summary>
        /// plugIn must not be null, since its Name is read at once. The {0} in labelTitel is filled
        /// later, in Load.
        /// </summary>
        public ZahlungsartSettingsView(IDeskPlugIn plugIn)
        {
            this.InitializeComponent();
            this.PlugInName = plugIn.Name;
            this.PlugIn = plugIn;
            this.Text = this.PlugInName + " - Einstellung";
        }

        private void ZahlungsartSettingsView_Load(object sender, EventArgs e)
        {
            this.labelTitel.Text = string.Format(this.labelTitel.Text, PlugInName);
            try
            {
                // The grid edits a copy of PlugIn.Settings; btnSave_Click serializes it and hands it
                // to the plug-in, so cancelled edits never reach the plug-in.
                propertyGridControl.SelectedObject = new JavaScriptSerializer().Deserialize(new JavaScriptSerializer().Serialize(PlugIn.Settings), PlugIn.SettingsType);
            }
            catch (Exception ex)
            {
                // Each section of Load has its own try, so a failure here only leaves the grid
                // empty while the combos are still filled.
                Desk.Buchungsimport.Tools.Logger.LogException(ex, "Desk.Buchungsimport.UI.Childs.ZahlungsartSettingsView-" + PlugInName + "(PropertyGrid)");
            }

            try
            {
                //Belegfeld für Matching
                foreach(PropertyInfo propInfo in typeof(Beleg).GetProperties())
                {
                    // UserDefinedFields is left out because user-defined fields are offered in
                    // cboxUserfields. Each item's Value is the property name that is stored as
                    // TransactionIDFieldName.
                    if (!propInfo.Name.Equals("UserDefinedFields"))
                        cboxBelegFeldMatch.Properties.Items.Add(new ImageComboBoxItem { Description = propInfo.Name, Value = propInfo.Name, ImageIndex = 0 });
                }

                // Example: "USER_Transaktion" checks the box, whose CheckedChanged handler enables
                // cboxUserfields and disables cboxBelegFeldMatch; any other name goes into
                // cboxBelegFeldMatch. A null field name throws here and is logged, so nothing is
                // preselected.
                if (PlugIn.TransactionIDFieldName.StartsWith("USER_"))
                {
                    chkUserfieldForMatching.Checked = true;
                    cboxUserfields.EditValue = PlugIn.TransactionIDFieldName;
                }
                else
                {
                    chkUserfieldForMatching.Checked = false;
                    cboxBelegFeldMatch.EditValue = PlugIn.TransactionIDFieldName;
                }

            }
            catch (Exception ex)
            {
                Desk.Buchungsimport.Tools.Logger.LogException(ex, "Desk.Buchungsimport.UI.Childs.ZahlungsartSettingsView-" + PlugInName + "(BelegFelder)");
            }
            try
            {
                // This entry sits outside the block above, so it is offered even when reading the
                // properties or the stored field name failed. It is not a Beleg property.
                cboxBelegFeldMatch.Properties.Items.Add(new ImageComboBoxItem { Description = "Email-Adresse", Value = "Email-Adresse", ImageIndex = 0 });
            }
            catch (Exception ex)
            {
                Desk.Buchungsimport.Tools.Logger.LogException(ex, "Desk.Buchungsimport.UI.Childs.ZahlungsartSettingsView-" + PlugInName + "(Userfields)");
            }

            try
            {
                //Benutzerdefinierte Felder
                Collection<Sagede.OfficeLine.Engine.UserDefinedField> userFields = Manager.Mandant.UserDefinedFieldManager.GetUserDefinedFields("VKBeleg");
                foreach (var field in userFields)
                {
                    cboxUserfields.Properties.Items.Add(new ImageComboBoxItem { Description = field.Name, Value = field.Name, ImageIndex = 0 });
                }

            }
            catch (Exception ex)
            {
                Desk.Buchungsimport.Tools.Logger.LogException(ex, "Desk.Buchungsimport.UI.Childs.ZahlungsartSettingsView-" + PlugInName + "(Userfields)");
            }
        }

        /// <summary>
        /// Closes without saving; the grid held only a copy, so PlugIn.Settings stays unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string transactionFieldName = null;

                //Check Matching-Felder
                if (chkUserfieldForMatching.Checked)
                {
                    // SelectedItem is null when nothing was chosen. Setting ErrorText marks the
                    // combo, and the return keeps the form open without writing anything.
                    if (cboxUserfields.SelectedItem == null || string.IsNullOrEmpty((cboxUserfields.SelectedItem as ImageComboBoxItem).Value.ToString()))
                    {
                        cboxUserfields.ErrorText = "Bitte wählen Sie ein Benutzerdefiniertes Feld fü das Matching aus.";
                        return;
                    }
                    else
                    {
                        transactionFieldName = (cboxUserfields.SelectedItem as ImageComboBoxItem).Value.ToString();
                        cboxUserfields.ErrorText = null;
                    }
                }
                else
                {
                    if (cboxBelegFeldMatch.SelectedItem == null || string.IsNullOrEmpty((cboxBelegFeldMatch.SelectedItem as ImageComboBoxItem).Value.ToString()))
                    {
                        cboxBelegFeldMatch.ErrorText = "Bitte wählen Sie ein Feld für das Matching aus.";
                        return;
                    }
                    else
                    {
                        transactionFieldName = (cboxBelegFeldMatch.SelectedItem as ImageComboBoxItem).Value.ToString();
                        cboxBelegFeldMatch.ErrorText = null;
                    }
                }

                // Uses the same serializer as the copy made in Load.
                JavaScriptSerializer j = new JavaScriptSerializer();
                string settings = j.Serialize(propertyGridControl.SelectedObject);

                // Update-then-insert keeps one row per Mandant and PlugIn: if the UPDATE touches
                // no row, @@ROWCOUNT is 0 and the INSERT adds the row. Placeholders {0}–{3} feed
                // the UPDATE and {4}–{7} repeat the same values for the INSERT. Text values pass
                // through SqlStrings.ToSqlString, and the Mandant id goes in as a number.
                string sqlStatement = string.Format(@"  UPDATE BRAVOVELBuchungsautomatPlugInSettings SET Settings = {0}, TransactionIDFieldName = {1} WHERE Mandant = {2} AND PlugIn = {3}
                                        IF @@ROWCOUNT = 0
                                        BEGIN
                                          INSERT INTO BRAVOVELBuchungsautomatPlugInSettings (Mandant, PlugIn, Settings, TransactionIDFieldName) VALUES ({4}, {5}, {6}, {7})
                                        END",
                    SqlStrings.ToSqlString(settings), SqlStrings.ToSqlString(transactionFieldName), Manager.Mandant.Id, SqlStrings.ToSqlString(PlugInName), Manager.Mandant.Id, SqlStrings.ToSqlString(PlugInName), SqlStrings.ToSqlString(settings), SqlStrings.ToSqlString(transactionFieldName));
                Manager.Mandant.MainDevice.ConnectionAdoNet.ExecuteNonQuery(sqlStatement);
                // Runs only after the statement succeeded, so a failed save leaves the plug-in's
                // settings unchanged. From here on, the plug-in and the grid share one object.
                PlugIn.Settings = propertyGridControl.SelectedObject;

                XtraMessageBox.Show("Einstellungen wurden gespeichert!", "Gespeichert", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, "Settings-Save");
                XtraMessageBox.Show("Beim Speichern ist ein Fehler aufgetreten.\r\nDie Eingaben konnten nicht gespeichert werden.", "Fehler beim Speichern", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps exactly one combo enabled, the one btnSave_Click validates. Unchecking also clears
        /// a leftover error on cboxUserfields.
        /// </summary>
        private void chkUserfieldForMatching_CheckedChanged(object sender, EventArgs e)
        {
            cboxUserfields.Enabled = chkUserfieldForMatching.Checked;
            cboxBelegFeldMatch.Enabled = !chkUserfieldForMatching.Checked;

            if (!chkUserfieldForMatching.Checked) cboxUserfields.ErrorText = null;
        }
    }
}
