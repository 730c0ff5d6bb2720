/*
 * Binds a name editor control to its model, its presenter and a wrapped container. The constructor
 * hooks the model's DataChanged event to ShowData, then has the presenter load, and only then
 * subscribes to edits of the three input fields. Each edit writes the new value into both the
 * model and the wrapper. It then has the wrapper regenerate the derived names and notifies the
 * presenter.
 */
using DevExpress.XtraEditors;
using Desk.SageConnect.Metadata.UI.Models;
using Desk.SageConnect.Metadata.UI.Presenter;
using System;

namespace Desk.SageConnect.Metadata.UI.Views;
/// <summary>
/// Shows and edits name, provider and region of a definition; the names in the region, at the
/// provider and in alphabetical order follow from them.
/// </summary>
internal class TinyNameEditor : XtraUserControl
{
    private readonly ContainerWrapper _wrapper;
    private readonly TinyNameModel _model;
    private readonly TinyNamePresenter _presenter;

    /// <summary>
    /// The left column holds the three editable inputs; the right column holds the three derived
    /// names, which InitializeComponent makes read-only.
    /// </summary>
    private TextEdit txtName;
    private TextEdit txtProvider;
    private TextEdit txtRegion;
    private TextEdit txtNameInRegion;
    private TextEdit txtNameInProvider;
    private TextEdit txtNameInABC;

    #region Constructor

    public TinyNameEditor(ContainerWrapper wrapper)
    {
        _wrapper = wrapper;
        _model = new TinyNameModel();
        _presenter = new TinyNamePresenter(this, _model, wrapper.Container);

        InitializeComponent();

        _model.DataChanged += (s, e) => ShowData();
        // The edit handlers are attached after Load, so any text that Load puts into the fields is
        // not written back to the wrapper or passed to the presenter.
        _presenter.Load();

        // SetNames runs before the presenter call, so the presenter already finds the regenerated
        // names in the model.
        txtName.EditValueChanged += (s, e) => { _model.Name = _wrapper.Name = txtName.Text; SetNames(); _presenter.NameChanged(); };
        txtProvider.EditValueChanged += (s, e) => { _model.Provider = _wrapper.Provider = txtProvider.Text; SetNames(); _presenter.ProviderChanged(); };
        txtRegion.EditValueChanged += (s, e) => { _model.Region = _wrapper.Region = txtRegion.Text; SetNames(); _presenter.RegionChanged(); };
    }

    #endregion

    #region private Functions

    private void ShowData()
    {
        txtName.Text = _model.Name;
        txtProvider.Text = _model.Provider;
        txtRegion.Text = _model.Region;
        txtNameInRegion.Text = _model.NameInRegion;
        txtNameInProvider.Text = _model.NameInProvider;
        txtNameInABC.Text = _model.NameInABC;
    }

    /// <summary>
    /// Fills only the three derived editors and leaves the input fields alone, so the field whose
    /// handler is running is not rewritten.
    /// </summary>
    private void SetNames()
    {
        _wrapper.GenerateAutoNames();
        _model.NameInRegion = _wrapper.NameInRegion;
        _model.NameInProvider = _wrapper.NameInProvider;
        _model.NameInABC = _wrapper.NameAlphabetical;
        txtNameInRegion.Text = _model.NameInRegion;
        txtNameInProvider.Text = _model.NameInProvider;
        txtNameInABC.Text = _model.NameInABC;
    }

    #endregion

    #region Designer

    /// <summary>
    /// Lays the editors out in a grid of 380 px columns and 30 px rows. For example, "Name beim
    /// Anbieter" (column 1, row 1) puts its label at (390, 43) and its editor at (520, 40), 220 by
    /// 22 px.
    /// </summary>
    private void InitializeComponent()
    {
        this.txtName = new TextEdit();
        this.txtProvider = new TextEdit();
        this.txtRegion = new TextEdit();
        this.txtNameInRegion = new TextEdit();
        this.txtNameInProvider = new TextEdit();
        this.txtNameInABC = new TextEdit();
        this.SuspendLayout();

        var fields = new (string, TextEdit, int, int)[]
        {
            ("Name", txtName, 0, 0), ("Anbieter", txtProvider, 0, 1), ("Region", txtRegion, 0, 2),
            ("Name in Region", txtNameInRegion, 1, 0), ("Name beim Anbieter", txtNameInProvider, 1, 1), ("Name (A-Z)", txtNameInABC, 1, 2)
        };
        foreach (var (text, editor, column, row) in fields)
        {
            this.Controls.Add(new LabelControl { Text = text, Location = new System.Drawing.Point(10 + column * 380, 13 + row * 30) });
            editor.SetBounds(140 + column * 380, 10 + row * 30, 220, 22);
            editor.Properties.ReadOnly = column == 1;
            this.Controls.Add(editor);
        }
        // 
        // TinyNameEditor
        // 
        this.Name = "TinyNameEditor";
        this.Size = new System.Drawing.Size(760, 100);
        this.ResumeLayout(false);
    }

    #endregion
}
