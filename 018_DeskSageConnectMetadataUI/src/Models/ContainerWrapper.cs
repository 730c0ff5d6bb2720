/*
 * Wraps one MetadataContainer for an editor tab page and its accordion menu entry, and tracks
 * whether it has unsaved edits. Most property setters write through to the live container only
 * when the value differs, then set HasChanges. The HasChanges setter rewrites the tab and menu
 * captions with TitleName, which adds an asterisk while changes are pending. A copy taken at
 * construction is the restore point: ResetContainer writes it back into the live object by
 * reflection, and ReadloadBackupContainer replaces it with a copy of the current state. Equality
 * and hashing go by the container Id.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Metadata.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Models;
using ImportFixedField = Desk.SageConnect.Core.Models.ImportFixedField;
using System;
using System.Collections.Generic;
using System.Text;

namespace Desk.SageConnect.Metadata.UI.Models;
internal class ContainerWrapper
{
    private ILogProvider _log;
    private MetadataContainer _container;
    /// <summary>
    /// Snapshot made by Copy() and read only by ResetContainer; it is taken again after every reset
    /// and whenever ReadloadBackupContainer is called.
    /// </summary>
    private MetadataContainer _backupContainer;
    private AccordionControlElement _menuitem;
    private XtraTabPage _page;

    /// <summary>
    /// Backing field for HasChanges; assign through the property so the captions stay in step.
    /// </summary>
    private bool hasChanges;

    public static ContainerWrapper Create(ILogProvider log, MetadataContainer container, AccordionControlElement menuitem, XtraTabPage page)
    {
        return new ContainerWrapper(log, container, menuitem, page);
    }

    private ContainerWrapper(ILogProvider log, MetadataContainer container, AccordionControlElement menuitem, XtraTabPage page)
    {
        _container = container;
        _backupContainer = container.Copy();
        _menuitem = menuitem;
        _page = page;
        _log = log;

        // Runs after _page and _menuitem are assigned, because the HasChanges setter calls
        // SetTitle on both. A container whose Loaded flag is false starts out marked as changed.
        HasChanges = !container.Loaded;
    }

    public void ResetContainer()
    {
        // Copies each public property that has both a getter and a setter from the backup onto the
        // live container, so _container stays the same object while its values revert; read-only
        // properties keep their current values.
        var props = _container.GetType().GetProperties();
        foreach (var prop in props)
        {
            if (prop.CanRead && prop.CanWrite)
            {
                prop.SetValue(_container, prop.GetValue(_backupContainer));
            }
        }
        // Clears the asterisk from the captions, then takes a fresh copy of the restored state as
        // the next restore point.
        HasChanges = false;
        ReadloadBackupContainer();
    }
    /// <summary>
    /// Makes the current state the restore point for later ResetContainer calls and leaves
    /// HasChanges as it is.
    /// </summary>
    public void ReadloadBackupContainer()
    {
        _backupContainer = _container.Copy();
    }

    public XtraTabPage Page
    {
        get { return _page; }
    }

    public AccordionControlElement MenuItem
    {
        get { return _menuitem; }
    }

    public MetadataContainer Container
    {
        get { return _container; }
    }

    /// <summary>
    /// The setters here mostly follow one pattern: an equal value returns early and leaves
    /// HasChanges as it was, and any other value is stored on the container and marks the wrapper
    /// changed.
    /// </summary>
    public Guid Id
    {
        get
        {
            return _container.Id;
        }
        set
        {
            if (_container.Id == value)
                return;
            _container.Id = value;
            HasChanges = true;
        }
    }

    public string Name
    {
        get
        {
            return _container.Name;
        }
        set
        {
            if (_container.Name == value)
                return;
            _container.Name = value;
            // Logs TitleName while HasChanges still holds its old value, so on a first edit to
            // "Orders" the log reads "Set new name: Orders" without the asterisk.
            _log.Debug("Set new name: " + TitleName);
            HasChanges = true;
        }
    }

    private void SetTitle()
    {
        _page.Text = TitleName;
        _menuitem.Text = TitleName;
    }

    /// <summary>
    /// Example: Name "Orders" gives "Orders*" while HasChanges is true and "Orders" once it is
    /// false.
    /// </summary>
    public string TitleName
    {
        get
        {
            if (HasChanges)
                return Name + "*";
            return Name;
        }
    }

    public string NameInRegion
    {
        get
        {
            return _container.NameInRegion;
        }
        set
        {
            if (_container.NameInRegion == value)
                return;
            _container.NameInRegion = value;
            HasChanges = true;
        }
    }

    public string NameInProvider
    {
        get
        {
            return _container.NameInProvider;
        }
        set
        {
            if (_container.NameInProvider == value)
                return;
            _container.NameInProvider = value;
            HasChanges = true;
        }
    }

    public string NameAlphabetical
    {
        get
        {
            return _container.NameAlphabetical;
        }
        set
        {
            if (_container.NameAlphabetical == value)
                return;
            _container.NameAlphabetical = value;
            HasChanges = true;
        }
    }

    /// <summary>
    /// Each assignment goes through a comparing setter, so only names that actually differ mark
    /// changes. With Region "DE", Provider "Shop" and Name "Orders" the results are "DE Orders",
    /// "Shop Orders" and "Shop DE Orders"; a null Region or Provider concatenates as an empty
    /// string and leaves a leading space.
    /// </summary>
    public void GenerateAutoNames()
    {
        NameInProvider = Region + " " + Name;
        NameInRegion = Provider + " " + Name;
        NameAlphabetical = Provider + " " + Region + " " + Name;
    }

    public string Region
    {
        get
        {
            return _container.Region;
        }
        set
        {
            if (_container.Region == value)
                return;
            _container.Region = value;
            HasChanges = true;
        }
    }

    public string Provider
    {
        get
        {
            return _container.Provider;
        }
        set
        {
            if (_container.Provider == value)
                return;
            _container.Provider = value;
            HasChanges = true;
        }
    }

    public DataType Type
    {
        get
        {
            return _container.Type;
        }
        set
        {
            if (_container.Type == value)
                return;
            _container.Type = value;
            HasChanges = true;
        }
    }
    public FormatType Format
    {
        get
        {
            return _container.Format;
        }
        set
        {
            if (_container.Format == value)
                return;
            _container.Format = value;
            HasChanges = true;
        }
    }
    
    
    /// <summary>
    /// Unlike the setters around it, this one neither compares nor sets HasChanges, so changing the
    /// entry type leaves the caption as it is.
    /// </summary>
    public EntryType EntrieType
    {
        get
        {
            return _container.EntrieType;
        }
        set
        {
            _container.EntrieType = value;
        }
    }

    public int Version
    {
        get
        {
            return _container.Version;
        }
        set
        {
            if (_container.Version == value)
                return;
            _container.Version = value;
            HasChanges = true;
        }
    }

    public DateTime LastChanged
    {
        get
        {
            return _container.LastChanged;
        }
        set
        {
            if (_container.LastChanged == value)
                return;
            _container.LastChanged = value;
            HasChanges = true;
        }
    }

    public DateTime CreatedOn
    {
        get
        {
            return _container.CreatedOn;
        }
        set
        {
            if (_container.CreatedOn == value)
                return;
            _container.CreatedOn = value;
            HasChanges = true;
        }
    }

    public string CreatedFrom
    {
        get
        {
            return _container.CreatedFrom;
        }
        set
        {
            if (_container.CreatedFrom == value)
                return;
            _container.CreatedFrom = value;
            HasChanges = true;
        }
    }

    public string LastChangedFrom
    {
        get
        {
            return _container.LastChangedFrom;
        }
        set
        {
            if (_container.LastChangedFrom == value)
                return;
            _container.LastChangedFrom = value;
            HasChanges = true;
        }
    }

    public string Note
    {
        get
        {
            return _container.Note;
        }
        set
        {
            if (_container.Note == value)
                return;
            _container.Note = value;
            HasChanges = true;
        }
    }

    public string NoteInternal
    {
        get
        {
            return _container.NoteInternal;
        }
        set
        {
            if (_container.NoteInternal == value)
                return;
            _container.NoteInternal = value;
            HasChanges = true;
        }
    }

    public string FileContent
    {
        get
        {
            return _container.FileContent;
        }
        set
        {
            if (_container.FileContent == value)
                return;
            _container.FileContent = value;
            HasChanges = true;
        }
    }

    public string ImportFileName
    {
        get
        {
            return _container.ImportFileName;
        }
        set
        {
            if (_container.ImportFileName == value)
                return;
            _container.ImportFileName = value;
            HasChanges = true;
        }
    }

    /// <summary>
    /// The setter marks changes on every assignment, even of the same list; edits made inside the
    /// returned list go through no setter and do not set HasChanges.
    /// </summary>
    public List<MappedField> Data
    {
        get
        {
            return _container.Data;
        }
        set
        {
            _container.Data = value;
            HasChanges = true;
        }
    }

    /// <summary>
    /// The getter creates and stores an empty list when the container has none, without marking
    /// changes, so callers can add to the result directly.
    /// </summary>
    public List<ImportFixedField> ImportFixedFields
    {
        get
        {
            if (_container.ImportFixedFields is null)
                _container.ImportFixedFields = new List<ImportFixedField>();

            return _container.ImportFixedFields;
        }
        set
        {
            _container.ImportFixedFields = value;
            HasChanges = true;
        }
    }

    /// <summary>
    /// Both plugin-settings properties create a default object on first read and never touch
    /// HasChanges, in the getter or the setter.
    /// </summary>
    public PluginSettings DefaultPluginSettings
    {
        get
        {
            if (_container.DefaultPluginSettings is null)
                _container.DefaultPluginSettings = new PluginSettings();
            return _container.DefaultPluginSettings;
        }
        set
        {
            _container.DefaultPluginSettings = value;
        }
    }

    public PluginSettingsBlocked BlockedPluginSettings
    {
        get
        {
            if (_container.BlockedPluginSettings is null)
                _container.BlockedPluginSettings = new PluginSettingsBlocked();
            return _container.BlockedPluginSettings;
        }
        set
        {
            _container.BlockedPluginSettings = value;
        }
    }

    /// <summary>
    /// The three scalar XML settings read and write XMLSettingsContainer directly and do not mark
    /// changes; XMLNamespaces is the one that creates that settings object when it is null.
    /// </summary>
    public string XMLVersion
    {
        get
        {
            return _container.XMLSettingsContainer.Version;
        }
        set
        {
            _container.XMLSettingsContainer.Version = value;
        }
    }

    public bool XMLStandalone
    {
        get
        {
            return _container.XMLSettingsContainer.Standalone;
        }
        set
        {
            _container.XMLSettingsContainer.Standalone = value;
        }
    }

    public string XMLEncoding
    {
        get
        {
            return _container.XMLSettingsContainer.Encoding;
        }
        set
        {
            _container.XMLSettingsContainer.Encoding = value;
        }
    }

    /// <summary>
    /// Creates the settings object and then the namespace list as needed and stores both on the
    /// container, so the result is never null.
    /// </summary>
    public List<XMLNamespace> XMLNamespaces
    {
        get
        {
            if (_container.XMLSettingsContainer is null)
                _container.XMLSettingsContainer = new XMLSettingsContainer();
            if (_container.XMLSettingsContainer.Namespaces is null)
                _container.XMLSettingsContainer.Namespaces = new List<XMLNamespace>();
            return _container.XMLSettingsContainer.Namespaces;
        }
        set
        {
            _container.XMLSettingsContainer.Namespaces = value;
        }
    }

    /// <summary>
    /// Every assignment, even of the current value, reruns SetTitle, so this is the one place where
    /// caption text follows the edit state.
    /// </summary>
    public bool HasChanges
    {
        get
        {
            return hasChanges;
        }
        set
        {
            hasChanges = value;
            SetTitle();
        }
    }

    /// <summary>
    /// Hashes the wrapper by its container Id, so two wrappers around containers with the same Id
    /// hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return this.Id.GetHashCode();
    }

    /// <summary>
    /// A MetadataContainer or ContainerWrapper counts as equal when its GetHashCode matches this
    /// wrapper's Id hash; any other object falls back to reference equality.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is MetadataContainer)
            return obj.GetHashCode() == this.GetHashCode();
        if (obj is ContainerWrapper)
            return obj.GetHashCode() == this.GetHashCode();

        return base.Equals(obj);

    }
}
