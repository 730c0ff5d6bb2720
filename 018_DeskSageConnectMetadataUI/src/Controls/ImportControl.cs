/*
 * Edits the import mapping of one definition held in a ContainerWrapper: the format, the chosen
 * sample file, its parsed fields in a read-only grid, and the raw file text. The presenter fills
 * the table and data type lists and loads the data. Whenever the model raises DataChanged,
 * ShowData redraws everything from the container. Selecting a grid row copies that field's table,
 * column and data type into the editors below. Zuordnen writes them back to the focused field and
 * marks the container changed.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.Metadata.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Models;
using Desk.SageConnect.Metadata.UI.Models;
using Desk.SageConnect.Metadata.UI.Presenter;
using System;
using System.Windows.Forms;

namespace Desk.SageConnect.Metadata.UI.Controls;
/// <summary>
/// Import mapping of a definition: a sample XML or JSON file gives the fields, and each field is
/// assigned to a column of the import tables with its ERP data type.
/// </summary>
internal class ImportControl : XtraUserControl
{
    private readonly ControlModel _model;
    private readonly ImportControlPresenter _presenter;

    private ComboBoxEdit cbFormat;
    private SimpleButton btnOpenFile;
    private TextEdit txtFile;
    private GridControl gridFields;
    private GridView gvFields;
    private ImageComboBoxEdit cbTable;
    private ComboBoxEdit cbColumn;
    private ComboBoxEdit cbDataType;
    private SimpleButton btnApply;
    private MemoEdit memoContent;

    #region Constructor

    public ImportControl(ContainerWrapper container, IFramework framework, ILogProvider log)
    {
        _model = new ControlModel(container);
        _presenter = new ImportControlPresenter(this, framework, log, _model);

        InitializeComponent();

        cbFormat.Properties.Items.AddRange(Enum.GetNames(typeof(FormatType)));
        _presenter.LoadImportTables(cbTable.Properties);
        _presenter.LoadSageDataTypes(cbDataType.Properties);

        // Subscribed before _presenter.Load, so a DataChanged raised while loading already reaches
        // ShowData.
        _model.DataChanged += (s, e) => ShowData();
        _presenter.Load();

        // Attached only after Load, so the initial ShowData does not write the format back. Later
        // ShowData calls do, setting the value the container already holds.
        cbFormat.EditValueChanged += (s, e) => _model.Container.Format = (FormatType)Enum.Parse(typeof(FormatType), cbFormat.EditValue.ToString());
        gvFields.SelectionChanged += (s, e) => ShowField();
    }

    #endregion

    #region private Functions

    private void ShowData()
    {
        cbFormat.EditValue = _model.Container.Format.ToString();
        txtFile.Text = _model.Container.ImportFileName;
        // Resetting to null first makes the grid rebind even when Data is the same list instance
        // with new contents.
        gridFields.DataSource = null;
        gridFields.DataSource = _model.Container.Data;
        memoContent.Text = _model.Container.FileContent;
        // The focused row may have changed with the new data source, so the field editors are
        // refreshed too.
        ShowField();
    }

    private void ShowField()
    {
        var field = gvFields.GetFocusedRow() as MappedField;
        cbTable.EditValue = field?.Table;
        cbColumn.EditValue = field?.Column;
        // With no focused field or no data type, the combo is set to an empty string.
        cbDataType.EditValue = field?.SageDataType?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Offers the columns of the chosen table that no field uses yet; they come from the database.
    /// </summary>
    private void cbTable_EditValueChanged(object sender, EventArgs e)
    {
        // Cleared first so that a table without columns or a failed lookup leaves no stale columns
        // to choose.
        cbColumn.Properties.Items.Clear();
        if (cbTable.EditValue is null)
            return;

        try
        {
            // A null result from LoadColumnNames becomes an empty array.
            cbColumn.Properties.Items.AddRange(_presenter.LoadColumnNames(cbTable.EditValue.ToString())?.ToArray() ?? new string[0]);
        }
        catch (Exception ex)
        {
            MessageboxProvider.ShowError(ex);
        }
    }

    #endregion

    #region Buttons

    private void btnOpenFile_Click(object sender, EventArgs e)
    {
        var filename = _presenter.OpenImportFile();
        if (string.IsNullOrWhiteSpace(filename))
            return;

        try
        {
            // The file name is stored before parsing, so it stays on the container even if parsing
            // throws; HasChanges is set only after a successful parse.
            _model.Container.ImportFileName = filename;
            _presenter.ParseFileAndDisplay(filename);
            _model.Container.HasChanges = true;
        }
        catch (Exception ex)
        {
            MessageboxProvider.ShowError(ex);
        }
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
        if (!(gvFields.GetFocusedRow() is MappedField field))
            return;

        field.Table = cbTable.EditValue?.ToString();
        field.Column = cbColumn.EditValue?.ToString();
        // A blank or unknown data type text fails TryParse and sets SageDataType to null instead
        // of keeping the old value.
        field.SageDataType = Enum.TryParse(cbDataType.EditValue?.ToString(), out SageDataType type) ? type : (SageDataType?)null;
        _model.Container.HasChanges = true;
        // The grid is not editable, so this refresh is what shows the assigned values in the row.
        gridFields.Refresh();
    }

    #endregion

    #region Designer

    private void InitializeComponent()
    {
        this.cbFormat = new ComboBoxEdit();
        this.btnOpenFile = new SimpleButton();
        this.txtFile = new TextEdit();
        this.gridFields = new GridControl();
        this.gvFields = new GridView();
        this.cbTable = new ImageComboBoxEdit();
        this.cbColumn = new ComboBoxEdit();
        this.cbDataType = new ComboBoxEdit();
        this.btnApply = new SimpleButton();
        this.memoContent = new MemoEdit();
        this.SuspendLayout();
        // 
        // file
        // 
        this.cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbFormat.SetBounds(10, 10, 80, 22);
        this.btnOpenFile.SetBounds(100, 8, 160, 26);
        this.btnOpenFile.Text = "Beispieldatei öffnen";
        this.btnOpenFile.Click += new EventHandler(this.btnOpenFile_Click);
        this.txtFile.Properties.ReadOnly = true;
        this.txtFile.SetBounds(270, 10, 480, 22);
        // 
        // gridFields
        // 
        this.gvFields.Columns.AddRange(new[]
        {
            new GridColumn { FieldName = nameof(MappedField.Field), Caption = "Feld", Visible = true, Width = 180 },
            new GridColumn { FieldName = nameof(MappedField.Table), Caption = "Tabelle", Visible = true, Width = 200 },
            new GridColumn { FieldName = nameof(MappedField.Column), Caption = "Spalte", Visible = true, Width = 150 },
            new GridColumn { FieldName = nameof(MappedField.SageDataType), Caption = "Datentyp", Visible = true, Width = 100 }
        });
        this.gvFields.OptionsBehavior.Editable = false;
        this.gridFields.MainView = this.gvFields;
        this.gridFields.SetBounds(10, 42, 740, 200);
        // 
        // field editor
        // 
        this.cbTable.SetBounds(10, 250, 220, 22);
        this.cbTable.EditValueChanged += new EventHandler(this.cbTable_EditValueChanged);
        this.cbColumn.SetBounds(240, 250, 200, 22);
        this.cbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbDataType.SetBounds(450, 250, 140, 22);
        this.btnApply.SetBounds(600, 248, 150, 26);
        this.btnApply.Text = "Zuordnen";
        this.btnApply.Click += new EventHandler(this.btnApply_Click);
        // 
        // memoContent
        // 
        this.memoContent.Properties.ReadOnly = true;
        this.memoContent.SetBounds(10, 282, 740, 150);
        // 
        // ImportControl
        // 
        this.Controls.AddRange(new Control[] { this.cbFormat, this.btnOpenFile, this.txtFile, this.gridFields, this.cbTable, this.cbColumn, this.cbDataType, this.btnApply, this.memoContent });
        this.AutoScroll = true;
        this.Name = "ImportControl";
        this.Size = new System.Drawing.Size(760, 440);
        this.ResumeLayout(false);
    }

    #endregion
}
