/*
 * Imports a booking file and lets the user post the resulting bookings. The user picks a file and
 * a booking date, and the caller-supplied parse delegate processes them; the form then shows the
 * batch ID, a warning or an error. The Load handler initialises ClearingBuchungsautomat with
 * Manager.Mandant and then fills the session combo box for this plug-in. The ImportSitzung
 * selected there drives three things: which bookings the grid shows, which of them get posted, and
 * which session gets deleted. Every import, posting or deletion rebuilds the session list.
 */
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraSplashScreen;
using Desk.Buchungsimport.ClearingBasic;
using Desk.Buchungsimport.OL;
using Desk.Buchungsimport.OL.Data;
using Desk.Buchungsimport.OL.Data.Models;
using Desk.Buchungsimport.Properties;
using Desk.Buchungsimport.Tools;
using Sagede.OfficeLine.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Desk.Buchungsimport.UI.Childs
{
    public partial class BuchungsimportView : XtraForm
    {
        /// <summary>
        /// Set only by the first constructor; the second leaves it null.
        /// </summary>
        private readonly Func<string, DateTime, Desk.Buchungsimport.IPlugIn.ParseImportFileResult> _ParseMethod;
        /// <summary>
        /// Set only by the second constructor; its null check in btnImport_Click decides which
        /// delegate runs.
        /// </summary>
        private readonly Func<string, DateTime, string, Desk.Buchungsimport.IPlugIn.ParseImportFileResult> _ParseMethodConfig;

        /// <summary>
        /// Used in the window text, in the title placeholder, as the session filter for
        /// DBHandler.LoadImportSitzungen and as context in every log call.
        /// </summary>
        public string PlugInName { get; set; }
        /// <summary>
        /// Passed unchanged as the third argument of the config delegate.
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// With a null PlugInName the window text is just "Buchungsimport - ", because
        /// concatenating null adds nothing.
        /// </summary>
        public BuchungsimportView(Func<string, DateTime, Desk.Buchungsimport.IPlugIn.ParseImportFileResult> ParseMethod, string PlugInName = null)
        {
            InitializeComponent();

            this._ParseMethod = ParseMethod;
            this.PlugInName = PlugInName;            
            Text = "Buchungsimport - " + this.PlugInName;
        }
        /// <summary>
        /// btnImport_Click calls the config delegate whenever this constructor set it, also with an
        /// empty Config.
        /// </summary>
        public BuchungsimportView(Func<string, DateTime, string, Desk.Buchungsimport.IPlugIn.ParseImportFileResult> ParseMethodConfig, string PlugInName = null, string Config = null)
        {
            InitializeComponent();

            this._ParseMethodConfig = ParseMethodConfig;
            this.PlugInName = PlugInName;
            Text = "Buchungsimport - " + this.PlugInName;
            this.Config = Config;
        }

        /// <summary>
        /// Closes the splash screen, fills the {0} in the designer title " Buchungsimport - {0} "
        /// and preselects the current date, so CanExecute only waits for a file. Init runs before
        /// LoadImportSitzungen, so the bookings helpers are initialised before any session can be
        /// selected.
        /// </summary>
        private void BuchungsimportView_Load(object sender, EventArgs e)
        {
            SplashScreenManager.CloseForm(false);
            labelTitel.Text = string.Format(labelTitel.Text, PlugInName);
            dateBuchungsdatum.EditValue = DateTime.Now;
            ClearingBuchungsautomat.Init(Manager.Mandant);                                    

            LoadImportSitzungen();
        }

        /// <summary>
        /// Clears first because this runs after every import, posting and deletion, and the items
        /// would otherwise pile up. Each item's Value is the ImportSitzung itself, so the other
        /// handlers can cast EditValue back to it. The text shows the file name, the short import
        /// date and time, and the session ID in brackets.
        /// </summary>
        private void LoadImportSitzungen()
        {
            cboxImportSitzungen.Properties.Items.Clear();
            List<ImportSitzung> sitzungen = DBHandler.LoadImportSitzungen(PlugInName).ToList();

            foreach (var s in sitzungen)
            {
                cboxImportSitzungen.Properties.Items.Add(new ImageComboBoxItem()
                {
                    ImageIndex = 0,
                    Value = s,
                    Description = string.Format("{0} - {1} {2} ({3})", s.Datei, s.ImportDate.ToShortDateString(), s.ImportDate.ToShortTimeString(), s.SitzungsID)
                });
            }
        }

        /// <summary>
        /// The editor is read-only from the designer, so this dialog is the only way to set a path.
        /// Assigning Text raises EditValueChanged, which re-evaluates the import button.
        /// </summary>
        void btnOpenFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (xtraOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                btnOpenFile.Text = xtraOpenFileDialog.FileName;
            }
        }

        void btnOpenFile_EditValueChanged(object sender, EventArgs e)
        {
            btnImport.Enabled = CanExecute();
        }

        /// <summary>
        /// There are three outcomes. A result exception is logged and shown. StapelID -1 with a
        /// non-empty Info gives a warning. Everything else counts as success, including StapelID -1
        /// with empty Info. An exception thrown by the delegate itself is only logged, with no
        /// message box, and finally closes the wait form either way.
        /// </summary>
        void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(btnOpenFile.Text)) return;

                UITools.ShowWaitForm("Bitte warten", "Datei wird verarbeitet...");
                IPlugIn.ParseImportFileResult result;
                // The delegate that the constructor set is called.
                if (_ParseMethodConfig == null)
                {
                    result = _ParseMethod(btnOpenFile.Text, dateBuchungsdatum.DateTime);
                }
                else
                {
                    result = _ParseMethodConfig(btnOpenFile.Text, dateBuchungsdatum.DateTime, Config);
                }


                // The exception case is checked first, so the later branches only see results
                // without one.
                if (result.Exception != null)
                {
                    Logger.LogException(result.Exception, PlugInName);
                    XtraMessageBox.Show("Fehler beim Einlesen/Verarbeiten der Datei.\r\n" + result.Exception.Message, "Fehler beim Buchen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (result.Exception == null && result.StapelID == -1 && !string.IsNullOrEmpty(result.Info))
                {
                    XtraMessageBox.Show(result.Info, "Fehler beim Buchen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The batch label is hidden in the designer, so this only resets its text.
                    lblStapelIDValue.Text = null;
                }
                else
                {
                    XtraMessageBox.Show("Die Buchungen wurde erfolgreich verabeitet.", "Buchungen erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lblStapelIDValue.Text = result.StapelID.ToString();
                    // Clearing the path raises EditValueChanged, which disables the import button
                    // until a new file is chosen.
                    btnOpenFile.Text = null;
                }

                // Reloads so the session created by this import appears in the combo box; this is
                // skipped when the delegate throws.
                LoadImportSitzungen();

            }
            catch (Exception exc)
            {
                Logger.LogException(exc, PlugInName);
            }
            finally
            {
                UITools.CloseWaitForm();
            }
        }



        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void dateBuchungsdatum_EditValueChanged(object sender, EventArgs e)
        {
            btnImport.Enabled = CanExecute();
        }

        private void cbPeriode_EditValueChanged(object sender, EventArgs e)
        {
            btnImport.Enabled = CanExecute();
        }
        /// <summary>
        /// Both the path and the date must be non-empty. The date is set in Load, so in practice
        /// the path decides unless the user empties the date.
        /// </summary>
        private bool CanExecute()
        {
            return !string.IsNullOrEmpty(btnOpenFile.Text) && !string.IsNullOrEmpty(dateBuchungsdatum.EditValue?.ToString());
        }

        private void cboxImportSitzungen_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDatagridBySelectedSitzungsID();
        }

        /// <summary>
        /// If no ImportSitzung is selected, the grid keeps its current rows; otherwise the loaded
        /// bookings replace the binding source.
        /// </summary>
        private void LoadDatagridBySelectedSitzungsID()
        {
            ImportSitzung sitzung = cboxImportSitzungen.EditValue as ImportSitzung;
            if (sitzung != null)
            {
                List<BuchungsTransferObject> bookings = ClearingBuchungsautomat.LoadeBuchungenBySitzungsID(sitzung.SitzungsID);
                buchungsTransferObjectBindingSource.DataSource = bookings;
            }
        }

        /// <summary>
        /// The second check catches selections where no handle yields a BuchungsTransferObject, for
        /// example when GetRow returns null. Those rows are skipped when building the list. Any
        /// exception is only logged.
        /// </summary>
        private void btnBuchen_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.LogInformation(PlugInName + ".btnBuchen_Click start");

                if (gridViewBuchungen.SelectedRowsCount <= 0)
                {
                    XtraMessageBox.Show("Bitte wählen Sie mindestens einen Datensatz aus.", "Keine Datensätze selektiert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                List<BuchungsTransferObject> transferBookings = new List<BuchungsTransferObject>();

                foreach (var rowHandle in gridViewBuchungen.GetSelectedRows())
                {
                    BuchungsTransferObject transferBooking = gridViewBuchungen.GetRow(rowHandle) as BuchungsTransferObject;
                    if (transferBooking != null) transferBookings.Add(transferBooking);
                }


                if (transferBookings.Count <= 0)
                {
                    XtraMessageBox.Show("Bitte wählen Sie mindestens einen Datensatz aus.", "Keine Datensätze selektiert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                this.SitzungVerbuchen(transferBookings);

                Logger.LogInformation(PlugInName + ".btnBuchen_Click ok");
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, this.PlugInName + ".btnBuchen_Click");
            }
        }

        /// <summary>
        /// On success the wait form is closed before the grid reload and the message box, so they
        /// are not covered by it. The finally block closes it again on every path. A false result
        /// from BucheBuchungen shows an error text, though with an information icon.
        /// </summary>
        private void SitzungVerbuchen(List<BuchungsTransferObject> buchungen)
        {
            try
            {
                Logger.LogInformation(PlugInName + " Starte Rewe Buchungen SitzungVerbuchen");
                UITools.ShowWaitForm("Bitte warten...", "Buchungen werden verarbeitet");

                if (ClearingBuchungsautomat.BucheBuchungen(buchungen))
                {
                    UITools.CloseWaitForm();
                    LoadDatagridBySelectedSitzungsID();

                    // Captured before LoadImportSitzungen, because that call clears the items and
                    // with them the selection.
                    ImportSitzung currItem = cboxImportSitzungen.EditValue as ImportSitzung;

                    LoadImportSitzungen();

                    

                    if (currItem != null)
                    {
                        // Matched by SitzungsID rather than by reference, since the items were
                        // just rebuilt from a new load. Setting SelectedItem raises
                        // SelectedIndexChanged, which reloads the grid for that session again.
                        ImageComboBoxItem item = cboxImportSitzungen.Properties.Items.FirstOrDefault(i => (i.Value as ImportSitzung).SitzungsID == currItem.SitzungsID);
                        if (item != null) cboxImportSitzungen.SelectedItem = item;
                    }

                    XtraMessageBox.Show("Die ausgewählten Buchungen wurden verarbeitet.", "Verbuchung abgeschlossen", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                else
                {
                    UITools.CloseWaitForm();
                    XtraMessageBox.Show("Bei der Verarbeitung ist ein Fehler aufgetreten.", "Fehler beim verbuchen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Logger.LogInformation(this.PlugInName + " SitzungVerbuchen ok");
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, PlugInName + ".SitzungVerbuchen");
            }
            finally
            {
                UITools.CloseWaitForm();
            }
        }

        /// <summary>
        /// Nothing happens without a selected session or without a Yes. After deletion the grid is
        /// cleared explicitly, because the reloaded combo box does not reset the bound bookings.
        /// </summary>
        private void btnSitzungLoeschen_Click(object sender, EventArgs e)
        {
            ImportSitzung sitzung = cboxImportSitzungen.EditValue as ImportSitzung;
            if (sitzung != null)
            {
                if (XtraMessageBox.Show($"Wollen Sie die Sitzung wirklich löschen ?.", $"Achtung", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    ClearingBuchungsautomat.LoescheSitzungBySitzungsID(sitzung.SitzungsID);
                    LoadImportSitzungen();
                    buchungsTransferObjectBindingSource.Clear();
                }
            }
        }
       
        #region [Designer]

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container that owns the file dialog, behaviour manager, binding
        /// source and error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid view is read-only, with checkbox multi-selection. A PersistenceBehavior stores
        /// its layout in the current user's registry. The import button starts disabled. Columns
        /// without Visible set, such as KontoHaben and OPBetrag, start hidden but stay bound.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            EditorButtonImageOptions imageOptions = new EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject buttonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject fullFocusAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject fullPressedAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject disabledAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Desk.Buchungsimport.UI.Childs.BuchungsimportView));
            labelTitel = new LabelControl();
            xtraOpenFileDialog = new XtraOpenFileDialog(components);
            btnOpenFile = new ButtonEdit();
            gboxImport = new GroupControl();
            dateBuchungsdatum = new DateEdit();
            label1 = new Label();
            btnImport = new SimpleButton();
            behaviorManager1 = new BehaviorManager(components);
            gridBuchungen = new DevExpress.XtraGrid.GridControl();
            buchungsTransferObjectBindingSource = new System.Windows.Forms.BindingSource(components);
            gridViewBuchungen = new DevExpress.XtraGrid.Views.Grid.GridView();
            colID = new DevExpress.XtraGrid.Columns.GridColumn();
            colBuchungsmemo = new DevExpress.XtraGrid.Columns.GridColumn();
            colBuchungstext = new DevExpress.XtraGrid.Columns.GridColumn();
            colKontoSoll = new DevExpress.XtraGrid.Columns.GridColumn();
            colKontoSollTyp = new DevExpress.XtraGrid.Columns.GridColumn();
            colKontoHaben = new DevExpress.XtraGrid.Columns.GridColumn();
            colKontoHabenTyp = new DevExpress.XtraGrid.Columns.GridColumn();
            colBetrag = new DevExpress.XtraGrid.Columns.GridColumn();
            colBetragEW = new DevExpress.XtraGrid.Columns.GridColumn();
            colBelegnummer = new DevExpress.XtraGrid.Columns.GridColumn();
            colOPZahlungskonditionInkassoart = new DevExpress.XtraGrid.Columns.GridColumn();
            colAdresse = new DevExpress.XtraGrid.Columns.GridColumn();
            colPeriode = new DevExpress.XtraGrid.Columns.GridColumn();
            colSitzung = new DevExpress.XtraGrid.Columns.GridColumn();
            colBelegdatum = new DevExpress.XtraGrid.Columns.GridColumn();
            colOPBetrag = new DevExpress.XtraGrid.Columns.GridColumn();
            colerror = new DevExpress.XtraGrid.Columns.GridColumn();
            btnCancel = new SimpleButton();
            dxErrorProvider = new DXErrorProvider(components);
            labelControl1 = new LabelControl();
            lblStapelIDValue = new LabelControl();
            groupBuchungen = new GroupControl();
            btnSitzungLoeschen = new SimpleButton();
            btnBuchen = new SimpleButton();
            label2 = new Label();
            cboxImportSitzungen = new ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)btnOpenFile.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gboxImport).BeginInit();
            gboxImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dateBuchungsdatum.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateBuchungsdatum.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)behaviorManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridBuchungen).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buchungsTransferObjectBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewBuchungen).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupBuchungen).BeginInit();
            groupBuchungen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cboxImportSitzungen.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelTitel
            // 
            labelTitel.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 20F, System.Drawing.FontStyle.Bold);
            labelTitel.Appearance.Options.UseFont = true;
            labelTitel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            labelTitel.Location = new System.Drawing.Point(12, 13);
            labelTitel.Margin = new Padding(3, 4, 3, 4);
            labelTitel.Name = "labelTitel";
            labelTitel.Size = new System.Drawing.Size(289, 37);
            labelTitel.TabIndex = 0;
            labelTitel.Text = " Buchungsimport - {0} ";
            // 
            // btnOpenFile
            // 
            behaviorManager1.SetBehaviors(btnOpenFile, new DevExpress.Utils.Behaviors.Behavior[] { DevExpress.Utils.Behaviors.Common.FileIconBehavior.Create(typeof(DevExpress.XtraEditors.Behaviors.FileIconBehaviorSourceForTextEdit), DevExpress.Utils.Behaviors.Common.FileIconSize.Small, null, null), DevExpress.Utils.Behaviors.Common.FilePathBehavior.Create(typeof(DevExpress.XtraEditors.Behaviors.FilePathBehaviorSourceForTextEdit), DevExpress.Utils.Behaviors.Common.FileIconSize.Small, null, null, DevExpress.Utils.Behaviors.Common.CompletionMode.InlineDropDown, null) });
            btnOpenFile.Location = new System.Drawing.Point(5, 48);
            btnOpenFile.Margin = new Padding(3, 4, 3, 4);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            btnOpenFile.Properties.Appearance.Options.UseFont = true;
            imageOptions.Image = Resources.opendoc_16x16;
            btnOpenFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, imageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), buttonAppearance, fullFocusAppearance, fullPressedAppearance, disabledAppearance, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            btnOpenFile.Properties.ReadOnly = true;
            btnOpenFile.Size = new System.Drawing.Size(455, 20);
            btnOpenFile.TabIndex = 8;
            btnOpenFile.ButtonClick += btnOpenFile_ButtonClick;
            btnOpenFile.EditValueChanged += btnOpenFile_EditValueChanged;
            // 
            // gboxImport
            // 
            gboxImport.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gboxImport.AppearanceCaption.Options.UseFont = true;
            gboxImport.Controls.Add(dateBuchungsdatum);
            gboxImport.Controls.Add(label1);
            gboxImport.Controls.Add(btnImport);
            gboxImport.Controls.Add(btnOpenFile);
            gboxImport.Location = new System.Drawing.Point(14, 67);
            gboxImport.Margin = new Padding(3, 4, 3, 4);
            gboxImport.Name = "gboxImport";
            gboxImport.Size = new System.Drawing.Size(465, 177);
            gboxImport.TabIndex = 9;
            gboxImport.Text = "Import-Datei auswählen";
            // 
            // dateBuchungsdatum
            // 
            dateBuchungsdatum.EditValue = null;
            dateBuchungsdatum.Location = new System.Drawing.Point(8, 104);
            dateBuchungsdatum.Name = "dateBuchungsdatum";
            dateBuchungsdatum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            dateBuchungsdatum.Properties.Appearance.Options.UseFont = true;
            dateBuchungsdatum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateBuchungsdatum.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateBuchungsdatum.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
            dateBuchungsdatum.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            dateBuchungsdatum.Size = new System.Drawing.Size(244, 20);
            dateBuchungsdatum.TabIndex = 11;
            dateBuchungsdatum.EditValueChanged += dateBuchungsdatum_EditValueChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, 87);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(111, 14);
            label1.TabIndex = 12;
            label1.Text = "Buchungsdatum:";
            // 
            // btnImport
            // 
            btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnImport.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            btnImport.Appearance.Options.UseFont = true;
            btnImport.Enabled = false;
            btnImport.ImageOptions.Image = Resources.apply_32x32;
            btnImport.Location = new System.Drawing.Point(5, 131);
            btnImport.Margin = new Padding(3, 4, 3, 4);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(455, 40);
            btnImport.TabIndex = 10;
            btnImport.Text = "Import durchführen";
            btnImport.Click += btnImport_Click;
            // 
            // gridBuchungen
            // 
            gridBuchungen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            behaviorManager1.SetBehaviors(gridBuchungen, new DevExpress.Utils.Behaviors.Behavior[] { DevExpress.Utils.Behaviors.Common.PersistenceBehavior.Create(typeof(DevExpress.Utils.BehaviorSource.PersistenceBehaviorSourceForControl), "HKEY_CURRENT_USER\\\\Software\\\\Desk GmbH\\\\Clearing\\\\Buchungsimport", DevExpress.Utils.Behaviors.Common.Storage.Registry, DevExpress.Utils.DefaultBoolean.True) });
            gridBuchungen.DataSource = buchungsTransferObjectBindingSource;
            gridBuchungen.Location = new System.Drawing.Point(8, 79);
            gridBuchungen.MainView = gridViewBuchungen;
            gridBuchungen.Name = "gridBuchungen";
            gridBuchungen.Size = new System.Drawing.Size(1112, 288);
            gridBuchungen.TabIndex = 14;
            gridBuchungen.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewBuchungen });
            // 
            // buchungsTransferObjectBindingSource
            // 
            buchungsTransferObjectBindingSource.DataSource = typeof(BuchungsTransferObject);
            // 
            // gridViewBuchungen
            // 
            gridViewBuchungen.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colID, colBuchungsmemo, colBuchungstext, colKontoSoll, colKontoSollTyp, colKontoHaben, colKontoHabenTyp, colBetrag, colBetragEW, colBelegnummer, colOPZahlungskonditionInkassoart, colAdresse, colPeriode, colSitzung, colBelegdatum, colOPBetrag, colerror });
            gridViewBuchungen.GridControl = gridBuchungen;
            gridViewBuchungen.Name = "gridViewBuchungen";
            gridViewBuchungen.OptionsBehavior.Editable = false;
            gridViewBuchungen.OptionsSelection.MultiSelect = true;
            gridViewBuchungen.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            // 
            // colID
            // 
            colID.FieldName = "ID";
            colID.Name = "colID";
            colID.Visible = true;
            colID.VisibleIndex = 1;
            // 
            // colBuchungsmemo
            // 
            colBuchungsmemo.FieldName = "Buchungsmemo";
            colBuchungsmemo.Name = "colBuchungsmemo";
            colBuchungsmemo.Visible = true;
            colBuchungsmemo.VisibleIndex = 2;
            // 
            // colBuchungstext
            // 
            colBuchungstext.FieldName = "Buchungstext";
            colBuchungstext.Name = "colBuchungstext";
            colBuchungstext.Visible = true;
            colBuchungstext.VisibleIndex = 3;
            // 
            // colKontoSoll
            // 
            colKontoSoll.FieldName = "KontoSoll";
            colKontoSoll.Name = "colKontoSoll";
            colKontoSoll.Visible = true;
            colKontoSoll.VisibleIndex = 4;
            // 
            // colKontoSollTyp
            // 
            colKontoSollTyp.FieldName = "KontoSollTyp";
            colKontoSollTyp.Name = "colKontoSollTyp";
            // 
            // colKontoHaben
            // 
            colKontoHaben.FieldName = "KontoHaben";
            colKontoHaben.Name = "colKontoHaben";
            // 
            // colKontoHabenTyp
            // 
            colKontoHabenTyp.FieldName = "KontoHabenTyp";
            colKontoHabenTyp.Name = "colKontoHabenTyp";
            // 
            // colBetrag
            // 
            colBetrag.DisplayFormat.FormatString = "n2";
            colBetrag.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colBetrag.FieldName = "Betrag";
            colBetrag.Name = "colBetrag";
            colBetrag.Visible = true;
            colBetrag.VisibleIndex = 5;
            // 
            // colBetragEW
            // 
            colBetragEW.FieldName = "BetragEW";
            colBetragEW.Name = "colBetragEW";
            // 
            // colBelegnummer
            // 
            colBelegnummer.FieldName = "Belegnummer";
            colBelegnummer.Name = "colBelegnummer";
            colBelegnummer.Visible = true;
            colBelegnummer.VisibleIndex = 6;
            // 
            // colOPZahlungskonditionInkassoart
            // 
            colOPZahlungskonditionInkassoart.Caption = "OP ZKD Inkassoart";
            colOPZahlungskonditionInkassoart.FieldName = "OPZahlungskonditionInkassoart";
            colOPZahlungskonditionInkassoart.Name = "colOPZahlungskonditionInkassoart";
            // 
            // colAdresse
            // 
            colAdresse.FieldName = "Adresse";
            colAdresse.Name = "colAdresse";
            // 
            // colPeriode
            // 
            colPeriode.FieldName = "Periode";
            colPeriode.Name = "colPeriode";
            // 
            // colSitzung
            // 
            colSitzung.FieldName = "Sitzung";
            colSitzung.Name = "colSitzung";
            // 
            // colBelegdatum
            // 
            colBelegdatum.FieldName = "Belegdatum";
            colBelegdatum.Name = "colBelegdatum";
            colBelegdatum.Visible = true;
            colBelegdatum.VisibleIndex = 7;
            // 
            // colOPBetrag
            // 
            colOPBetrag.DisplayFormat.FormatString = "N2";
            colOPBetrag.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colOPBetrag.FieldName = "OPBetrag";
            colOPBetrag.Name = "colOPBetrag";
            // 
            // colerror
            // 
            colerror.Caption = "Fehler";
            colerror.FieldName = "error";
            colerror.Name = "colerror";
            colerror.Visible = true;
            colerror.VisibleIndex = 8;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            btnCancel.Appearance.Options.UseFont = true;
            btnCancel.ImageOptions.Image = Resources.cancel_16x16;
            btnCancel.Location = new System.Drawing.Point(1020, 630);
            btnCancel.Margin = new Padding(3, 4, 3, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(117, 28);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Abbrechen";
            btnCancel.Click += btnCancel_Click;
            // 
            // dxErrorProvider
            // 
            dxErrorProvider.ContainerControl = this;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(1044, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(45, 13);
            labelControl1.TabIndex = 10;
            labelControl1.Text = "StapelID:";
            labelControl1.Visible = false;
            // 
            // lblStapelIDValue
            // 
            lblStapelIDValue.Location = new System.Drawing.Point(1095, 12);
            lblStapelIDValue.Name = "lblStapelIDValue";
            lblStapelIDValue.Size = new System.Drawing.Size(4, 13);
            lblStapelIDValue.TabIndex = 11;
            lblStapelIDValue.Text = "-";
            lblStapelIDValue.Visible = false;
            // 
            // groupBuchungen
            // 
            groupBuchungen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBuchungen.Controls.Add(btnSitzungLoeschen);
            groupBuchungen.Controls.Add(btnBuchen);
            groupBuchungen.Controls.Add(gridBuchungen);
            groupBuchungen.Controls.Add(label2);
            groupBuchungen.Controls.Add(cboxImportSitzungen);
            groupBuchungen.Location = new System.Drawing.Point(14, 251);
            groupBuchungen.Name = "groupBuchungen";
            groupBuchungen.Size = new System.Drawing.Size(1125, 372);
            groupBuchungen.TabIndex = 12;
            groupBuchungen.Text = "Buchungen";
            // 
            // btnSitzungLoeschen
            // 
            btnSitzungLoeschen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSitzungLoeschen.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            btnSitzungLoeschen.Appearance.Options.UseFont = true;
            btnSitzungLoeschen.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnSitzungLoeschen.ImageOptions.Image");
            btnSitzungLoeschen.Location = new System.Drawing.Point(665, 49);
            btnSitzungLoeschen.Margin = new Padding(3, 4, 3, 4);
            btnSitzungLoeschen.Name = "btnSitzungLoeschen";
            btnSitzungLoeschen.Size = new System.Drawing.Size(150, 28);
            btnSitzungLoeschen.TabIndex = 16;
            btnSitzungLoeschen.Text = "Sitzung löschen";
            btnSitzungLoeschen.Click += btnSitzungLoeschen_Click;
            // 
            // btnBuchen
            // 
            btnBuchen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBuchen.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            btnBuchen.Appearance.Options.UseFont = true;
            btnBuchen.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnBuchen.ImageOptions.Image");
            btnBuchen.Location = new System.Drawing.Point(970, 49);
            btnBuchen.Margin = new Padding(3, 4, 3, 4);
            btnBuchen.Name = "btnBuchen";
            btnBuchen.Size = new System.Drawing.Size(150, 28);
            btnBuchen.TabIndex = 13;
            btnBuchen.Text = "Auswahl verbuchen";
            btnBuchen.Click += btnBuchen_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            label2.Location = new System.Drawing.Point(5, 36);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(175, 14);
            label2.TabIndex = 13;
            label2.Text = "Import-Sitzung auswählen:";
            // 
            // cboxImportSitzungen
            // 
            cboxImportSitzungen.Location = new System.Drawing.Point(8, 53);
            cboxImportSitzungen.Name = "cboxImportSitzungen";
            cboxImportSitzungen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboxImportSitzungen.Size = new System.Drawing.Size(324, 20);
            cboxImportSitzungen.TabIndex = 0;
            cboxImportSitzungen.SelectedIndexChanged += cboxImportSitzungen_SelectedIndexChanged;
            // 
            // BuchungsimportView
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1151, 671);
            Controls.Add(groupBuchungen);
            Controls.Add(lblStapelIDValue);
            Controls.Add(labelControl1);
            Controls.Add(labelTitel);
            Controls.Add(gboxImport);
            Controls.Add(btnCancel);
            Font = new System.Drawing.Font("Tahoma", 10F);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 4, 3, 4);
            Name = "BuchungsimportView";
            Text = "Buchungsimport";
            Load += BuchungsimportView_Load;
            ((System.ComponentModel.ISupportInitialize)btnOpenFile.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gboxImport).EndInit();
            gboxImport.ResumeLayout(false);
            gboxImport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dateBuchungsdatum.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateBuchungsdatum.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)behaviorManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridBuchungen).EndInit();
            ((System.ComponentModel.ISupportInitialize)buchungsTransferObjectBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewBuchungen).EndInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupBuchungen).EndInit();
            groupBuchungen.ResumeLayout(false);
            groupBuchungen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cboxImportSitzungen.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        private Label label1;
        public LabelControl labelTitel;
        public XtraOpenFileDialog xtraOpenFileDialog;
        private ButtonEdit btnOpenFile;
        private GroupControl gboxImport;
        private BehaviorManager behaviorManager1;
        private SimpleButton btnImport;
        private DXErrorProvider dxErrorProvider;
        private DateEdit dateBuchungsdatum;
        private SimpleButton btnCancel;

        /// <summary>
        /// Hidden in the designer together with its caption label; btnImport_Click still writes the
        /// batch ID here.
        /// </summary>
        private LabelControl lblStapelIDValue;
        private LabelControl labelControl1;
        private GroupControl groupBuchungen;
        private Label label2;
        /// <summary>
        /// Items carry ImportSitzung objects as values; the load, booking and delete handlers read
        /// it through EditValue.
        /// </summary>
        private ImageComboBoxEdit cboxImportSitzungen;
        private DevExpress.XtraGrid.GridControl gridBuchungen;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBuchungen;

        /// <summary>
        /// Starts typed to BuchungsTransferObject so the columns bind at design time; at runtime it
        /// receives the list for the selected session.
        /// </summary>
        private BindingSource buchungsTransferObjectBindingSource;
        private SimpleButton btnBuchen;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colBuchungsmemo;
        private DevExpress.XtraGrid.Columns.GridColumn colBuchungstext;
        private DevExpress.XtraGrid.Columns.GridColumn colKontoSoll;
        private DevExpress.XtraGrid.Columns.GridColumn colKontoSollTyp;
        private DevExpress.XtraGrid.Columns.GridColumn colKontoHaben;
        private DevExpress.XtraGrid.Columns.GridColumn colKontoHabenTyp;
        private DevExpress.XtraGrid.Columns.GridColumn colBetrag;
        private DevExpress.XtraGrid.Columns.GridColumn colBetragEW;
        private DevExpress.XtraGrid.Columns.GridColumn colBelegnummer;
        private DevExpress.XtraGrid.Columns.GridColumn colOPZahlungskonditionInkassoart;
        private DevExpress.XtraGrid.Columns.GridColumn colAdresse;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriode;
        private DevExpress.XtraGrid.Columns.GridColumn colSitzung;
        private DevExpress.XtraGrid.Columns.GridColumn colBelegdatum;
        private DevExpress.XtraGrid.Columns.GridColumn colOPBetrag;
        private DevExpress.XtraGrid.Columns.GridColumn colerror;
        private SimpleButton btnSitzungLoeschen;

        #endregion [Designer]
    }
}
