using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Metadata.Core.Models;
using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Metadata.UI.Models
{
    /// <summary>
    /// Implements the representation model of the interacting controls <see cref="EditControl"/> and <see cref="EditGridControl"/>.
    /// </summary>
    internal class EditModel
    {
        /// <event/>
        public event EventHandler DataChanged;
        /// <event/>
        public event EventHandler PluginsLoaded;
        /// <event/>
        public event EventHandler MetadataLoaded;
        /// <event/>
        public event EventHandler CurrentChanged;

        /// <summary>
        /// Calls the <see cref="DataChanged"/> Event.
        /// </summary>
        public void RaiseDataChanged() 
        { 
            // Handlers run synchronously on the raising thread, so a handler that throws stops any
            // handlers after it and passes the exception to the caller of this method.
            DataChanged?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Calls the <see cref="PluginsLoaded"/> Event.
        /// </summary>
        public void RaisePluginsLoaded()
        {
            // Raised only when a caller invokes this method; the model itself never calls it, so
            // the loading code decides when subscribers are told.
            PluginsLoaded?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Calls the <see cref="MetadataLoaded"/> Event.
        /// </summary>
        public void RaiseMetadataLoaded()
        {
            // As with the other events, nothing is raised when no subscriber is attached, so
            // calling this before the controls subscribe is silently lost.
            MetadataLoaded?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Calls the <see cref="CurrentChanged"/> Event.
        /// </summary>
        public void RaiseCurrentChanged()
        {
            // Subscribers should read CurrentContainer after this fires; the property setter
            // itself raises nothing, so callers must set the container first and raise afterwards.
            CurrentChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Gets or sets the value of the <see cref="EditControl.CustomTitle"/> Property.
        /// </summary>
        public String Title { get; set; }
        /// <summary>
        /// Gets or sets the SISystem value of the current container. This is only relevant for the current container and not for the overall library.
        /// </summary>
        public String SystemText { get; set; }

        /// <summary>
        /// Gets a flag, which indicats if the container can be added the the library.
        /// </summary>
        public bool AllowNew => true;
        /// <summary>
        /// Gets or sets a flag, which indicats if the container can be edited.
        /// </summary>
        public bool AllowEdit { get; set; }
        /// <summary>
        /// Gets or sets a flag, which indicats if the container can be copied.
        /// </summary>
        public bool AllowCopy { get; set; }
        /// <summary>
        /// Gets or sets a flag, which indicats if the container can be saved.
        /// </summary>
        public bool AllowSave { get; set; }
        /// <summary>
        /// Gets or sets a flag, which indicats if the container can be saved as.
        /// </summary>
        public bool AllowSaveAs { get; set; }
        /// <summary>
        /// Gets or sets a flag, which indicats if the container can be deleted.
        /// </summary>
        public bool AllowDelete { get; set; }

        /// <summary>
        /// Gets or sets the current container.
        /// </summary>
        public MetadataContainer CurrentContainer { get; set; }
        /// <summary>
        /// Gets or sets the container, which saved on the currently selected model. 
        /// </summary>
        public List<MetadataContainer> Container { get; set; }

        /// <summary>
        /// Create an instance of the representation model.
        /// </summary>
        public EditModel() : base() { }
    }
}
