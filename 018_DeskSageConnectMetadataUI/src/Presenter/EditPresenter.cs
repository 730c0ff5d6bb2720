/*
 * Drives the metadata editor window. Load fills the EditModel with the system caption and the
 * metadata containers read through MetaDataLoader. The Click_ handlers create, copy, save or
 * delete containers in that model. Each action updates the model's Container list and
 * CurrentContainer, switches on the AllowSave, AllowSaveAs, AllowCopy and AllowDelete flags, and
 * raises model events so the views redraw. New and copied containers are stamped with the
 * logged-in user's name and the current time.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.ListControls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.Core.UI.Models;
using Desk.SageConnect.Metadata.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Models;
using Desk.SageConnect.Metadata.UI.Models;
using Desk.SageConnect.Metadata.UI.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTreeList.Nodes;
using Sagede.OfficeLine.Engine;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Metadata.Core.Provider;
using PluginProvider = Desk.SageConnect.Metadata.Core.Provider.PluginProvider;
using FormatType = Desk.SageConnect.Metadata.Core.Contracts.FormatType;
using Desk.SageConnect.UI.Presenter;

namespace Desk.SageConnect.Metadata.UI.Presenter;
internal class EditPresenter : BasePresenter
{
    private EditView _view;
    private EditModel _model;

    public EditPresenter(EditView view, IFramework framework, ILogProvider log, EditModel model)
        : base(framework, log)
    {
        _view = view;
        _model = model;
    }

    /// <summary>
    /// Steps run in order: system text, plugins, then the metadata list. Any exception is logged
    /// and shown in a message box, and the finally block still raises DataChanged, PluginsLoaded
    /// and MetadataLoaded, so the views show whatever was loaded before the failure.
    /// </summary>
    public void Load()
    {
        this.ShowWaiter(_view);
        try
        {

            _log.Debug("EditPresenter: Load()");

            _log.Debug("Creating system text");
            LoadSystemText();

            _log.Debug("Creating plugin data");
            LoadPlugins();

            _log.Debug("Creating meta data");
            LoadMetaData();

            _model.Title = "Metadata Editor";

        }
        catch (Exception ex)
        {
            HideWaiter();
            _log.Error(ex);
            global::Desk.SageConnect.Core.UI.MessageboxProvider.ShowError(ex);
        }
        finally
        {
            _model.RaiseDataChanged();
            _model.RaisePluginsLoaded();
            _model.RaiseMetadataLoaded();
            this.HideWaiter();
        }
    }

    public void Click_New()
    {
        _log.Debug("Click_New()");

        using (var view = new NewMetadataView())
        {
            if (view.ShowDialog(_view) == DialogResult.OK)
            {
                _log.Debug($"New metadata: {view.PluginType} - {view.PluginName}");

                var t = new MetadataContainer();
                // Null-conditional access leaves the user fields null when there is no framework
                // or no Mandant.
                t.CreatedFrom = _framework?.Mandant?.Benutzer.Name;
                t.CreatedOn = DateTime.Now;
                t.LastChanged = DateTime.Now;
                t.LastChangedFrom = _framework?.Mandant?.Benutzer.Name;
                t.Name = view.PluginName;
                t.Region = view.PluginRegion;
                t.Provider = view.PluginProvider;
                // Runs after Name, Region and Provider are set, because the generated names are
                // built from those three.
                t.GenerateAutoNames();
                t.Type = view.PluginType;
                t.EntrieType = view.EntryType;
                t.Format = FormatType.XML;

                // The list may still be null here, so it is created on demand before the add.
                if (_model.Container is null)
                    _model.Container = new List<MetadataContainer>();

                _model.Container.Add(t);

                _model.AllowSave = true;
                _model.AllowSaveAs = true;
                _model.AllowCopy = true;
                _model.AllowDelete = true;

                // The new container becomes current before MetadataLoaded and CurrentChanged are
                // raised, so listeners find it both in the list and as the selection.
                _model.CurrentContainer = t;
                _model.RaiseMetadataLoaded();
                _model.RaiseCurrentChanged();
            }
        }
    }

    public void Click_Edit()
    {

    }

    public void Click_Copy()
    {
        _log.Debug("Click_Copy()");


        if (_model.CurrentContainer is not null)
        {
            _log.Debug($"Copy metadata: {_model.CurrentContainer.Type} - {_model.CurrentContainer.Name}");

            var t = new MetadataContainer();
            t = _model.CurrentContainer.Copy();
            // A fresh Guid keeps the copy distinct from its source, since ContainerWrapper
            // equality and hashing go by Id.
            t.Id = Guid.NewGuid();
            t.CreatedFrom = _framework?.Mandant?.Benutzer.Name;
            t.CreatedOn = DateTime.Now;
            t.LastChanged = DateTime.Now;
            t.LastChangedFrom = _framework?.Mandant?.Benutzer.Name;
            // Example: copying "Orders" with Region "DE" gives Name "Orders - Kopie" and
            // NameInProvider "DE Orders - Kopie"; Region, Provider and the other settings come
            // from Copy().
            t.Name = _model.CurrentContainer.Name + " - Kopie";
            t.GenerateAutoNames();


            if (_model.Container is null)
                _model.Container = new List<MetadataContainer>();

            _model.Container.Add(t);

            _model.AllowSave = true;
            _model.AllowSaveAs = true;
            _model.AllowCopy = true;
            _model.AllowDelete = true;

            _model.CurrentContainer = t;
            _model.RaiseMetadataLoaded();
            _model.RaiseCurrentChanged();
        }
    }

    /// <summary>
    /// Does nothing when there is no model, container list or current container. Otherwise it
    /// writes only the current container through MetaDataLoader and raises events so lists and
    /// captions refresh.
    /// </summary>
    public void Click_Save()
    {
        if (_model is null)
            return;
        if (_model.Container is null)
            return;
        if (_model.CurrentContainer is null)
            return;
        
        MetaDataLoader.Create(_log).SaveMetadataFile(_model.CurrentContainer);
        
        _model.RaiseMetadataLoaded();
        _model.RaiseCurrentChanged();
    }

    public void Click_SaveAs()
    {

    }

    /// <summary>
    /// Uses the same guards as Click_Save. The file is deleted first, then the container is removed
    /// from the list and the selection is cleared.
    /// </summary>
    public void ClickDelete()
    {
        if (_model is null)
            return;
        if (_model.Container is null)
            return;
        if (_model.CurrentContainer is null)
            return;


        MetaDataLoader.Create(_log).DeleteMetadataFile(_model.CurrentContainer);
        _model.Container.Remove(_model.CurrentContainer);
        _model.CurrentContainer = null;
    }





    private void LoadSystemText()
    {
        _log.Debug("Loading System");
        // Without an ERP login (e.g. in the administration) there is no system to show.
        if (_framework?.Mandant is null)
            return;
        // Example: server "SQL01", dataset name "Demo;extra" and user "Admin" give "SQL01\Demo -
        // Admin"; only the part before the first semicolon is kept.
        _model.SystemText = _framework.Mandant.MultiUserServiceMain.Parameters.ServerName + "\\" + _framework.Mandant.DatasetName.Split(';').First() + " - " + _framework.Mandant.Benutzer.Name;
    }

    private void LoadPlugins()
    {
        var pl = PluginProvider.Create(_log);
    }

    private void LoadMetaData()
    {
        _model.Container = MetaDataLoader.Create(_log).GetMetadataFiles();
    }

    /// <summary>
    /// Enables all four actions and raises only CurrentChanged; the list events are not raised
    /// here.
    /// </summary>
    public void SetCurrent(MetadataContainer container)
    {
        _model.CurrentContainer = container;
        _model.AllowSave = true;
        _model.AllowSaveAs = true;
        _model.AllowCopy = true;
        _model.AllowDelete = true;
        _model.RaiseCurrentChanged();
    }
}
