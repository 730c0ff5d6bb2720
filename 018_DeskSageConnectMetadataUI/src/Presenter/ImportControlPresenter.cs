/*
 * Backs the import mapping control. It fills editor combo boxes with the six fixed import table
 * names and the SageDataType names, and lists a chosen table's columns through a database field
 * provider. It also parses a sample XML or JSON file into the container's FileContent. The table
 * values added by LoadImportTables are the strings that the switch statements in LoadColumns and
 * LoadColumnNames match, so a new table must be added in all three places. The model's Container
 * supplies the EntrieType and Data that shape the column lists.
 */
using System.CodeDom;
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
using Desk.SageConnect.Metadata.UI.Controls;
using Desk.SageConnect.Metadata.UI.Models;
using DBField = Desk.SageConnect.Core.Models.DBField;
using Desk.SageConnect.Metadata.UI.Views;
using Sagede.OfficeLine.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Metadata.Core.Provider;
using Desk.SageConnect.UI.Presenter;

namespace Desk.SageConnect.Metadata.UI.Presenter;
internal class ImportControlPresenter : BasePresenter
{
    private ImportControl _control;
    private ControlModel _model;
    /// <summary>
    /// Created on the first LoadColumns or LoadColumnNames call and reused after that.
    /// </summary>
    private global::Desk.SageConnect.Core.Provider.DBImportFieldProvider _dbFieldProvider;


    public ImportControlPresenter(ImportControl control, IFramework framework, ILogProvider log, ControlModel model)
        : base(framework, log)
    {
        _control = control;
        _model = model;
    }

    public void Load()
    {
        this._model.RaiseDataChanged();
    }


    /// <summary>
    /// Offers XML and JSON filters and returns whatever path IOProvider.ShowOpenFileDialog yields.
    /// </summary>
    public string OpenImportFile()
    {
        var options = new global::Desk.SageConnect.Core.UI.Models.FileDialogOptions
        {
            Filter =
            {
                ("XML-Datei", "*.xml"),
                ("JSON-Datei", "*.json")
            },
            Title = "XML / JSON Datei öffnen"
        };
        return IOProvider.ShowOpenFileDialog(options);

    }

    /// <summary>
    /// Each item shows a German caption and carries the import table name as its value; image index
    /// -1 means no image. Items are appended without clearing, so a second call lists every table
    /// twice.
    /// </summary>
    public void LoadImportTables(RepositoryItemImageComboBox comboBox)
    {
        comboBox.Items.Add("Beleg", "DDGSC_Import_Order", -1);
        comboBox.Items.Add("Position", "DDGSC_Import_Order_Position", -1);
        comboBox.Items.Add("Kunde", "DDGSC_Import_Order_Customer", -1);
        comboBox.Items.Add("Anschrift", "DDGSC_Import_Order_Address", -1);
        comboBox.Items.Add("Lieferanschrift", "DDGSC_Import_Order_AddressDelivery", -1);
        comboBox.Items.Add("Rechnungsanschrift", "DDGSC_Import_Order_AddressBilling", -1);
    }

    public void LoadSageDataTypes(RepositoryItemComboBox comboBox)
    {
        // Clearing first lets repeated calls rebuild the list, and the leading empty entry lets a
        // field have no Sage type.
        comboBox.Items.Clear();
        comboBox.Items.Add(string.Empty);
        comboBox.Items.AddRange(Enum.GetNames(typeof(SageDataType)));
    }

    public List<DBField> LoadColumns(string name)
    {
        if (_dbFieldProvider is null)
            _dbFieldProvider = new global::Desk.SageConnect.Core.Provider.DBImportFieldProvider(_framework, _log);

        // Order and position columns depend on the container's entry type; the address and
        // customer tables do not. An unknown table name returns null.
        switch (name)
        {
            case "DDGSC_Import_Order":
                return _dbFieldProvider.GetOrderField(_model.Container.EntrieType);
            case "DDGSC_Import_Order_Address":
                return _dbFieldProvider.GetOrderAddressField();
            case "DDGSC_Import_Order_AddressDelivery":
                return _dbFieldProvider.GetOrderAddressDeliveryField();
            case "DDGSC_Import_Order_AddressBilling":
                return _dbFieldProvider.GetOrderAddressBillingField();
            case "DDGSC_Import_Order_Customer":
                return _dbFieldProvider.GetOrderCustomerField();
            case "DDGSC_Import_Order_Position":
                return _dbFieldProvider.GetOrderPositionField(_model.Container.EntrieType);
            default:
                return null;
        }
    }

    public List<string> LoadColumnNames(string name)
    {
        if (_dbFieldProvider is null)
            _dbFieldProvider = new global::Desk.SageConnect.Core.Provider.DBImportFieldProvider(_framework, _log);

        // Returns the table's column names that no entry in Container.Data maps yet for the same
        // table. Example: columns A, B, C with B already mapped give A and C. Except also drops
        // duplicate names, and unknown table names return null.
        switch (name)
        {
            case "DDGSC_Import_Order":
                return _dbFieldProvider.GetOrderField(_model.Container.EntrieType).Select(f => f.Column).ToList()
                    .Except(
                        _model.Container.Data.Where(x => x.Table == name).Select(f => f.Column)
                    ).ToList();
            case "DDGSC_Import_Order_Address":
                return _dbFieldProvider.GetOrderAddressField().Select(f => f.Column).ToList().ToList()
                    .Except(
                        _model.Container.Data.Where(x => x.Table == name).Select(f => f.Column)
                    ).ToList();
            case "DDGSC_Import_Order_AddressDelivery":
                return _dbFieldProvider.GetOrderAddressDeliveryField().Select(f => f.Column).ToList().ToList()
                    .Except(
                        _model.Container.Data.Where(x => x.Table == name).Select(f => f.Column)
                    ).ToList();
            case "DDGSC_Import_Order_AddressBilling":
                return _dbFieldProvider.GetOrderAddressBillingField().Select(f => f.Column).ToList().ToList()
                    .Except(
                        _model.Container.Data.Where(x => x.Table == name).Select(f => f.Column)
                    ).ToList();
            case "DDGSC_Import_Order_Customer":
                return _dbFieldProvider.GetOrderCustomerField().Select(f => f.Column).ToList().ToList()
                    .Except(
                        _model.Container.Data.Where(x => x.Table == name).Select(f => f.Column)
                    ).ToList();
            case "DDGSC_Import_Order_Position":
                return _dbFieldProvider.GetOrderPositionField(_model.Container.EntrieType).Select(f => f.Column)
                    .ToList().ToList()
                    .Except(
                        _model.Container.Data.Where(x => x.Table == name).Select(f => f.Column)
                    ).ToList();
            default:
                return null;
        }
    }

    public void SetNames()
    {
        // Regenerates the three derived names and forces HasChanges to true, so the caption gets
        // its asterisk even when no name changed.
        _model.Container.GenerateAutoNames();
        _model.Container.HasChanges = true;
    }

    public void ParseFileAndDisplay(string filename)
    {
        // The parser is chosen by the container's Format and reads the file against the underlying
        // MetadataContainer. The result goes through the FileContent setter, which marks changes
        // only if the text differs, and DataChanged then refreshes the control.
        _model.Container.FileContent =
            ImportCreator.Create(_model.Container.Format)
                .Parse(_model.Container.Container, filename);

        _model.RaiseDataChanged();
    }
}
