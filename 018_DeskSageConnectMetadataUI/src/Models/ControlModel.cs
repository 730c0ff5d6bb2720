using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Models;
using Desk.SageConnect.UI.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace Desk.SageConnect.Metadata.UI.Models
{
    /// <summary>
    /// Implements the base representation model of the interacting controls <see cref="PreviewControl"/> and <see cref="EditControl"/>.
    /// </summary>
    internal class ControlModel : BaseViewModel
    {
        /// <event/>
        public event EventHandler PreviewChanged;

        /// <summary>
        /// Calls the <see cref="PreviewChanged"/> Event.
        /// </summary>
        public void RaisePreviewChanged()
        {
            // The null-conditional invoke skips raising when no handler is attached, and copying
            // the delegate first means a handler removed on another thread cannot cause a null
            // reference here.
            PreviewChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Gets or sets the BEL-ID that was the result of the search, <c>0</c> if no result was found or the search was reset.
        /// </summary>
        public int SearchedBelID { get; set; }

        /// <summary>
        /// Gets the full text of <see cref="CurrentDocument"/>. Empty if document is not set or has no content.
        /// </summary>
        public string SearchedDocumentText => CurrentDocument?.DocumentText ?? String.Empty;

        /// <summary>
        /// Gets or sets the container that is using by controls.
        /// </summary>
        public ContainerWrapper Container { get; set; }

        /// <summary>
        /// Gets or sets the current preview text.
        /// </summary>
        public string PreviewText { get; set; }

        /// <summary>
        /// Gets or sets a list of the documents that were related to the current <see cref="PreviewText"/>.
        /// </summary>
        public List<IDocumentBaseData> CurrentDocuments { get; set; }

        /// <summary>
        /// Gets or sets the document that was selected by the linked barcode.
        /// </summary>
        public IDocumentBaseData CurrentDocument { get; set; }

        /// <summary>
        /// Gets the cursor position of <see cref="CurrentDocuments"/>.
        /// </summary>
        private int CurrentIndex =>
            CurrentDocuments == null || CurrentDocument == null ? -1 :
            CurrentDocuments.IndexOf(CurrentDocument);

        /// <summary>
        /// Gets the current state of the spin-up button for the <see cref="CurrentDocuments"/>.
        /// </summary>
        public bool DocumentSearchSpinUpEnabled =>
            CurrentIndex >= 0 && CurrentIndex < CurrentDocuments.Count - 1;

        /// <summary>
        /// Gets the current state of the spin-down button for the <see cref="CurrentDocuments"/>.
        /// </summary>
        public bool DocumentSearchSpinDownEnabled => CurrentIndex >= 1;

        /// <summary>
        /// Create an instance of the representation model.
        /// </summary>
        public ControlModel() : base() { }

        /// <summary>
        /// Create an instance of the representation model.
        /// </summary>
        /// <param name="container">Container of the controls.</param>
        public ControlModel(ContainerWrapper container) : base() => Container = container;

        /// <summary>
        /// No constructor assigns this, so it stays null until a caller sets it; consumers must
        /// handle the null case before reading tables from it.
        /// </summary>
        public DataSet CurrentDataSet { get; set; }
    }
}
