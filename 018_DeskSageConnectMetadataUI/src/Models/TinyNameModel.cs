using Desk.SageConnect.Metadata.Core.Models;
using Desk.SageConnect.UI.Models;
using DevExpress.XtraBars;
using System;

namespace Desk.SageConnect.Metadata.UI.Models
{
    /// <summary>
    /// Implements the representation model of the control <see cref="TinyNameControl"/>.
    /// </summary>
    internal class TinyNameModel : BaseViewModel
    {
        /// <summary>
        /// Create an instance of the representation model.
        /// </summary>
        public TinyNameModel() : base() { }

        /// <summary>
        /// Create an instance of the representation model.
        /// </summary>
        /// <param name="container">Container of the representation model.</param>
        public TinyNameModel(MetadataContainer container) : base()
        {
            // The container must not be null; a null argument throws a NullReferenceException here
            // before any property is copied.
            Name = container.Name;
            NameInABC = container.NameAlphabetical;
            NameInProvider = container.NameInProvider;
            // Values are copied once at construction, so later edits to the container are not
            // reflected here and edits here do not flow back to the container.
            NameInRegion = container.NameInRegion;
            Provider = container.Provider;
            Region = container.Region;
        }

        /// <summary>
        /// Gets or sets the name of container.
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// Gets or sets the provider of container.
        /// </summary>
        public String Provider { get; set; }
        /// <summary>
        /// Gets or sets the region of container.
        /// </summary>
        public String Region { get; set; }
        /// <summary>
        /// Gets or sets the name of container in the current region.
        /// </summary>
        public String NameInRegion { get; set; }
        /// <summary>
        /// Gets or sets the name of container in the current provider.
        /// </summary>
        public String NameInProvider { get; set; }
        /// <summary>
        /// Gets or sets the name of container in the alphabetical ordering.
        /// </summary>
        public String NameInABC { get; set; }

    }
}
