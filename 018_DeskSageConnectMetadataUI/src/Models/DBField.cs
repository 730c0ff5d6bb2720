/*
 * Keeps an empty obsolete DBField subclass that only inherits the Core model, and defines
 * EditFreeField, a table and name pair grouped under one property-grid category and copyable
 * through Clone.
 */
using Desk.SageConnect.Core.Contracts;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;

namespace Desk.SageConnect.Metadata.UI.Models
{
    /// <inheritdoc/>
    /// <exclude/>
    [Obsolete("Verschoben nach 'Desk.SageConnect.Core.Models.DBField'")]
    class DBField : Desk.SageConnect.Core.Models.DBField
    {
    }

    /// <inheritdoc/>
    /// <exclude/>
    class EditFreeField : ICloneable
    {
        /// <inheritdoc/>
        [Category("Freifeld")]
        [DisplayName("Tabelle")]
        public string Table { get; set; }
        /// <inheritdoc/>
        [Category("Freifeld")]
        [DisplayName("Name")]
        public string Name { get; set; }
        /// <inheritdoc/>
        public object Clone()
        {
            // Strings are immutable, so copying both references yields a copy that later edits to
            // the original cannot change.
            return new EditFreeField { Name = Name, Table = Table };
        }
    }
}
