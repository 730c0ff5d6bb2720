/*
 * Describes how one XML node maps to a data source. Table and Column pick the source value, Field
 * names the element or attribute, and Id with ParentId links the fields into a tree. TableField
 * and SetFreeFieldName convert between that pair and a single "Table-Column" string. Equality and
 * hashing both rest on Table and Column.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Contracts;
using System;
using System.Linq;
using System.Reflection;

namespace Desk.SageConnect.Metadata.Core.Models
{
    public class MappedField
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Table { get; set; }
        public string Column { get; set; }
        /// <summary>
        /// Joins the pair as Table-Column, or gives Table alone when Column is blank; assignments
        /// are discarded.
        /// </summary>
        public string TableField
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Column))
                {
                    return Table + "-" + Column;
                }
                return Table;
            }
            set
            {

            }
        }

        /// <summary>
        /// Null or blank input leaves Table and Column as they are. Otherwise the text before the
        /// first dash becomes Table and the rest becomes Column, both trimmed: "Kunde-Nr-Alt" gives
        /// Table "Kunde" and Column "Nr-Alt". Text without a dash becomes Table untrimmed, with an
        /// empty Column.
        /// </summary>
        public void SetFreeFieldName(Object value)
        {
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
            {
                SetFreeFieldName(Table, Column);
            }
            else
            {
                var name = value.ToString();

                if (name.Split('-').Count() > 1)
                {
                    var table = name.Split('-').First();

                    Table = table.Trim();
                    Column = name.Replace(table + "-", "").Trim();

                }
                else
                {
                    Table = name;
                    Column = string.Empty;
                }
            }
        }

        public void SetFreeFieldName(string table, string column)
        {
            Table = table;
            Column = column;
        }
        public bool IsAttribute { get; set; }

        public string ListName { get; set; }
        public bool IsList { get; set; }
        public string Field { get; set; }              // XML FName
        public string DataType { get; set; }
        public string Format { get; set; }
        public int? Index { get; set; }
        public string XMLNamespaceListe { get; set; }   // XML NameSpace Liste 
        public string XMLNamespace { get; set; }        // XML NameSpace

        public string Value { get; set; }

        public bool FreeField { get; set; }

        public bool Hidden { get; set; }

        public SageDataType? SageDataType { get; set; }

        /// <summary>
        /// Takes over only the output layout settings from another mapping. Table, Column, Id,
        /// ParentId, DataType and Value stay unchanged, and a null argument changes nothing.
        /// </summary>
        public void CopyFromOldField(MappedField field)
        {
            if (field == null)
            {
                return;
            }

            Field = field.Field;
            ListName = field.ListName;
            IsAttribute = field.IsAttribute;
            Format = field.Format;
            XMLNamespace = field.XMLNamespace;
            Index = field.Index;
            Hidden = field.Hidden;
        }

        /// <summary>
        /// Makes a shallow copy of each public property that can be both read and written, using
        /// reflection; TableField is included, but its setter ignores the value.
        /// </summary>
        public MappedField Copy()
        {
            var result = new MappedField();

            foreach (var prop in GetType().GetProperties())
            {
                if (prop.CanWrite && prop.CanRead)
                {
                    prop.SetValue(result, prop.GetValue(this));
                }
            }

            return result;
        }

        public override string ToString()
        {
            return TableField ?? string.Empty;
        }

        /// <summary>
        /// Two mappings are equal when Table and Column match, which also gives them the same
        /// TableField text and so the same hash code. Any other object falls back to reference
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is MappedField)
            {
                var field = (obj as MappedField);

                return (field.Table == this.Table && field.Column == this.Column);
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
