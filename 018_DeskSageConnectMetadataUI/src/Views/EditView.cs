/*
 * Hosts the metadata editor. Each definition from the model appears as an item under the Import,
 * Export or Sonstiges group, with a ContainerWrapper that owns its item and tab page. The view
 * reacts to three model events: DataChanged updates title and button states, MetadataLoaded syncs
 * wrappers with the container list, and CurrentChanged brings the current definition's tab
 * forward. Buttons delegate to EditPresenter. After save and delete, the view rebuilds the list
 * itself.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.Metadata.Core.Models;
using Desk.SageConnect.Metadata.UI.Controls;
using Desk.SageConnect.Metadata.UI.Models;
using Desk.SageConnect.Metadata.UI.Presenter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Desk.SageConnect.Metadata.UI.Views;
/// <summary>
/// Metadata editor: the accordion lists the definitions by type, each opened definition gets a tab
/// page, and the buttons run new, copy, save and delete through the <see cref="EditPresenter"/>.
/// </summary>
internal class EditView : XtraUserControl
{
    private readonly IFramework _framework;
    private readonly ILogProvider _log;
    private readonly EditModel _model;
    private readonly EditPresenter _presenter;

    /// <summary>
    /// One wrapper per listed definition, keyed by its Id; it owns the accordion item and tab page.
    /// </summary>
    private readonly Dictionary<Guid, ContainerWrapper> _wrappers = new Dictionary<Guid, ContainerWrapper>();

    private PanelControl pnlTop;
    private LabelControl lblTitle;
    private SimpleButton btnNew;
    private SimpleButton btnCopy;
    private SimpleButton btnSave;
    private SimpleButton btnDelete;
    private AccordionControl accordionControl;
    private AccordionControlElement bgImport;
    private AccordionControlElement bgExport;
    private AccordionControlElement bgMisc;
    private XtraTabControl tcMain;

    #region Constructor

    public EditView(IFramework framework, ILogProvider log)
    {
        _framework = framework;
        _log = log;
        _model = new EditModel();
        _presenter = new EditPresenter(this, framework, log, _model);

        InitializeComponent();

        // Handlers are attached before OnLoad triggers the presenter's Load, so the first events
        // already update the view.
        _model.DataChanged += (s, e) => ShowData();
        _model.MetadataLoaded += (s, e) => ShowMetadata();
        _model.CurrentChanged += (s, e) => ShowCurrent();
    }

    #endregion

    #region Properties

    /// <summary>
    /// True while an opened definition has unsaved changes.
    /// </summary>
    public bool HasChanges => _wrappers.Values.Any(w => w.HasChanges);

    #endregion

    #region private Functions

    /// <summary>
    /// Loads once the view is shown, after the host has finished showing it.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // BeginInvoke queues Load on the message loop, so it runs after OnLoad returns rather than
        // inside it.
        BeginInvoke(new Action(_presenter.Load));
    }

    private void ShowData()
    {
        // Example: Title "Metadata" and SystemText "Test" give "Metadata - Test"; a blank
        // SystemText shows the title alone.
        lblTitle.Text = string.IsNullOrWhiteSpace(_model.SystemText) ? _model.Title : $"{_model.Title} - {_model.SystemText}";
        btnNew.Enabled = _model.AllowNew;
        // Copy, save and delete need both their permission flag and a current definition; new
        // needs only its flag.
        btnCopy.Enabled = _model.AllowCopy && _model.CurrentContainer != null;
        btnSave.Enabled = _model.AllowSave && _model.CurrentContainer != null;
        btnDelete.Enabled = _model.AllowDelete && _model.CurrentContainer != null;
    }

    /// <summary>
    /// Adds an item and a wrapper for each new definition and drops those no longer listed.
    /// </summary>
    private void ShowMetadata()
    {
        // A null list is treated as empty, which removes every wrapper.
        var containers = _model.Container ?? new List<MetadataContainer>();

        // ToList snapshots the stale keys so the dictionary can be changed inside the loop without
        // breaking enumeration.
        foreach (var id in _wrappers.Keys.Where(k => containers.All(c => c.Id != k)).ToList())
        {
            var wrapper = _wrappers[id];
            // The item is removed from the accordion and from all three groups, covering whichever
            // parent currently holds it.
            wrapper.MenuItem.AccordionControl?.Elements.Remove(wrapper.MenuItem);
            bgImport.Elements.Remove(wrapper.MenuItem);
            bgExport.Elements.Remove(wrapper.MenuItem);
            bgMisc.Elements.Remove(wrapper.MenuItem);
            tcMain.TabPages.Remove(wrapper.Page);
            // Disposing the removed page also disposes the controls it holds.
            wrapper.Page.Dispose();
            _wrappers.Remove(id);
        }

        foreach (var container in containers.Where(c => !_wrappers.ContainsKey(c.Id)))
        {
            var item = new AccordionControlElement { Style = ElementStyle.Item, Text = container.Name, Tag = container };
            // The definition is read from the clicked item's Tag, so the handler passes the
            // container attached to that item.
            item.Click += (s, e) => _presenter.SetCurrent((MetadataContainer)((AccordionControlElement)s).Tag);
            var page = new XtraTabPage { Text = container.Name };

            var wrapper = ContainerWrapper.Create(_log, container, item, page);
            _wrappers.Add(container.Id, wrapper);

            var names = new TinyNameEditor(wrapper) { Dock = DockStyle.Top };
            if (container.Type == DataType.Import)
            {
                // Only import definitions get the mapping editor; other types get just the name
                // editor.
                page.Controls.Add(new ImportControl(wrapper, _framework, _log) { Dock = DockStyle.Fill });
            }
            // The name editor is added after the fill-docked control, so WinForms docks it first
            // into the top strip, and the import control fills the rest.
            page.Controls.Add(names);

            // New items go to the group matching their type; any type other than Import or Export
            // lands in Sonstiges.
            GroupOf(container.Type).Elements.Add(item);
        }

        // Every wrapper, new or kept, has its captions refreshed from TitleName, so a renamed
        // definition updates in both menu and tab.
        foreach (var wrapper in _wrappers.Values)
        {
            wrapper.MenuItem.Text = wrapper.TitleName;
            wrapper.Page.Text = wrapper.TitleName;
        }

        ShowData();
    }

    /// <summary>
    /// Opens the tab page of the current definition; after a save its changes count as saved.
    /// </summary>
    private void ShowCurrent()
    {
        var current = _model.CurrentContainer;

        if (current != null && _wrappers.TryGetValue(current.Id, out var wrapper))
        {
            // Pages join the tab control only when their definition first becomes current, and
            // stay open afterwards.
            if (!tcMain.TabPages.Contains(wrapper.Page))
                tcMain.TabPages.Add(wrapper.Page);
            tcMain.SelectedTabPage = wrapper.Page;
        }

        ShowData();
    }

    private AccordionControlElement GroupOf(DataType type)
    {
        switch (type)
        {
            case DataType.Import: return bgImport;
            case DataType.Export: return bgExport;
            default: return bgMisc;
        }
    }

    #endregion

    #region Buttons

    private void btnNew_Click(object sender, EventArgs e)
    {
        _presenter.Click_New();
    }

    private void btnCopy_Click(object sender, EventArgs e)
    {
        _presenter.Click_Copy();
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        var current = _model.CurrentContainer;
        if (current is null)
            return;

        _presenter.Click_Save();

        // Runs after the presenter's save. The wrapper's change flag is cleared and
        // ReadloadBackupContainer is called on it; a current definition without a wrapper skips
        // both.
        if (_wrappers.TryGetValue(current.Id, out var wrapper))
        {
            wrapper.HasChanges = false;
            wrapper.ReadloadBackupContainer();
        }
        // ShowMetadata picks up name or list changes from the save and refreshes the button
        // states.
        ShowMetadata();
    }

    /// <summary>
    /// The presenter raises no event after a delete, so the list is refreshed here.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        // The check short-circuits, so no confirmation is asked without a current definition, and
        // a declined confirmation deletes nothing.
        if (_model.CurrentContainer is null || !MessageboxProvider.AskDelete(_model.CurrentContainer.Name))
            return;

        _presenter.ClickDelete();
        // ShowMetadata then drops the wrapper, item and page of any definition no longer in the
        // list.
        ShowMetadata();
    }

    #endregion

    #region Designer

    /// <summary>
    /// Docking: tcMain is added first and fills, the accordion takes the left 250 pixels and the
    /// top panel the top 70.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlTop = new PanelControl();
        this.lblTitle = new LabelControl();
        this.btnNew = new SimpleButton();
        this.btnCopy = new SimpleButton();
        this.btnSave = new SimpleButton();
        this.btnDelete = new SimpleButton();
        this.accordionControl = new AccordionControl();
        this.bgImport = new AccordionControlElement();
        this.bgExport = new AccordionControlElement();
        this.bgMisc = new AccordionControlElement();
        this.tcMain = new XtraTabControl();
        ((System.ComponentModel.ISupportInitialize)(this.accordionControl)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlTop
        // 
        this.pnlTop.Controls.Add(this.lblTitle);
        this.pnlTop.Controls.Add(this.btnNew);
        this.pnlTop.Controls.Add(this.btnCopy);
        this.pnlTop.Controls.Add(this.btnSave);
        this.pnlTop.Controls.Add(this.btnDelete);
        this.pnlTop.Dock = DockStyle.Top;
        this.pnlTop.Name = "pnlTop";
        this.pnlTop.Size = new System.Drawing.Size(900, 70);
        // 
        // lblTitle
        // 
        this.lblTitle.Location = new System.Drawing.Point(10, 8);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Text = "Metadata Editor";
        // 
        // buttons
        // 
        this.btnNew.SetBounds(10, 32, 100, 28);
        this.btnNew.Name = "btnNew";
        this.btnNew.Text = "Neu";
        this.btnNew.Click += new EventHandler(this.btnNew_Click);
        this.btnCopy.SetBounds(120, 32, 100, 28);
        this.btnCopy.Name = "btnCopy";
        this.btnCopy.Text = "Kopieren";
        this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
        this.btnSave.SetBounds(230, 32, 100, 28);
        this.btnSave.Name = "btnSave";
        this.btnSave.Text = "Speichern";
        this.btnSave.Click += new EventHandler(this.btnSave_Click);
        this.btnDelete.SetBounds(340, 32, 100, 28);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Text = "Löschen";
        this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
        // 
        // accordionControl
        // 
        this.accordionControl.Dock = DockStyle.Left;
        this.accordionControl.Elements.AddRange(new AccordionControlElement[] {
        this.bgImport,
        this.bgExport,
        this.bgMisc});
        this.accordionControl.Name = "accordionControl";
        this.accordionControl.Size = new System.Drawing.Size(250, 500);
        this.bgImport.Expanded = true;
        this.bgImport.Name = "bgImport";
        this.bgImport.Text = "Import";
        this.bgExport.Expanded = true;
        this.bgExport.Name = "bgExport";
        this.bgExport.Text = "Export";
        this.bgMisc.Expanded = true;
        this.bgMisc.Name = "bgMisc";
        this.bgMisc.Text = "Sonstiges";
        // 
        // tcMain
        // 
        this.tcMain.Dock = DockStyle.Fill;
        this.tcMain.Name = "tcMain";
        // 
        // EditView
        // 
        this.Controls.Add(this.tcMain);
        this.Controls.Add(this.accordionControl);
        this.Controls.Add(this.pnlTop);
        this.Name = "EditView";
        this.Size = new System.Drawing.Size(900, 570);
        ((System.ComponentModel.ISupportInitialize)(this.accordionControl)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
