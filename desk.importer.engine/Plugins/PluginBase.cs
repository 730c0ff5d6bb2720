/*
 * Base for import plug-ins. A derived class supplies identity, licence key and an object creation
 * provider, and it may override the table list, the field lookup and the settings check. GetFields
 * reads column metadata from the client database and maps SQL types to the three DataType values.
 * The protected check helpers append findings to the list that ValidateSettings returns. A field
 * counts as mapped only when a non-blank source column is set for it.
 */
using Desk.Essentials;
using desk.importer.engine.Contracts;
using desk.importer.engine.Models;
using desk.importer.engine.Provider.ObjectCreation;
using System;
using System.Collections.Generic;
using System.Data;

namespace desk.importer.engine.Plugins
{
    /// <summary>
    /// Basis eines Import-PlugIns. Die Engine liest Name, Beschreibung, Lizenzschlüssel und die
    /// Tabellen mit ihren Feldern, prüft die Zuordnung (ValidateSettings) und lässt die Datensätze
    /// vom Provider aus CreateProvider anlegen.
    /// Ergebnis einer Prüfung: (Gültig, Warnung, Fehler, Tabelle, Feld, Meldung).
    /// </summary>
    public abstract class PluginBase
    {
        /// <summary>
        /// An empty array means the plug-in offers no tables unless a derived class overrides this.
        /// </summary>
        public virtual string[] TableNames => new string[0];
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract string LicenseKey { get; }
        public virtual object SVGImage => null;

        public abstract IObjectCreationProvider CreateProvider(Settings settings, IFramework framework);

        /// <summary>
        /// An empty list means no findings.
        /// </summary>
        public virtual List<(bool, bool, bool, string, string, string)> ValidateSettings(Settings settings, IFramework framework)
        {
            return new List<(bool, bool, bool, string, string, string)>();
        }

        /// <summary>
        /// Felder einer Datenbanktabelle des Mandanten, aus INFORMATION_SCHEMA.COLUMNS.
        /// </summary>
        public virtual List<DatabaseField> GetFields(string table, string pluginSettings, IFramework framework)
        {
            var result = new List<DatabaseField>();
            // The connection comes from the framework and is disposed at the end of the block,
            // because the caller owns it.
            using (IDbConnection connection = framework.CreateConnection())
            {
                DataTable columns = connection.GetQueryData("SELECT COLUMN_NAME, DATA_TYPE, IS_NULLABLE, CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table ORDER BY ORDINAL_POSITION",
                    new Dictionary<string, object> { { "@Table", table } });

                foreach (DataRow row in columns.Rows)
                {
                    string sqlType = Convert.ToString(row["DATA_TYPE"]);
                    // Integer types become Int32 and numeric ones Decimal; anything else, for
                    // example "nvarchar", "datetime" or "bigint", falls through to String.
                    DataType type = sqlType == "int" || sqlType == "smallint" || sqlType == "tinyint" ? DataType.Int32
                        : sqlType == "decimal" || sqlType == "money" || sqlType == "float" || sqlType == "numeric" ? DataType.Decimal
                        : DataType.String;
                    // Non-character columns report no maximum length (DBNull), which gives null.
                    // SQL Server reports -1 for max-length types such as nvarchar(max).
                    int? length = row["CHARACTER_MAXIMUM_LENGTH"] is DBNull ? (int?)null : Convert.ToInt32(row["CHARACTER_MAXIMUM_LENGTH"]);
                    // INFORMATION_SCHEMA gives IS_NULLABLE as the text "YES" or "NO".
                    result.Add(new DatabaseField(Convert.ToString(row["COLUMN_NAME"]), type, Convert.ToString(row["IS_NULLABLE"]) == "YES", length));
                }
            }
            return result;
        }

        #region Prüfungen

        /// <summary>
        /// Fehler, wenn dem Feld keine Quellspalte zugeordnet ist.
        /// </summary>
        protected void CheckMandatoryField(Settings settings, IFramework framework, string table, string field, ref List<(bool, bool, bool, string, string, string)> result)
        {
            // Error entry: valid false, warning false, error true.
            if (!IsMapped(settings, table, field))
                result.Add((false, false, true, table, field, string.Format("Das Pflichtfeld '{0}' der Tabelle '{1}' ist nicht zugeordnet", field, table)));
        }

        /// <summary>
        /// Nur eine Warnung, wenn dem Feld keine Quellspalte zugeordnet ist.
        /// </summary>
        protected void CheckMandatoryFieldWarning(Settings settings, IFramework framework, string table, string field, ref List<(bool, bool, bool, string, string, string)> result)
        {
            // Warning entry: still valid, warning true, error false.
            if (!IsMapped(settings, table, field))
                result.Add((true, true, false, table, field, string.Format("Das Feld '{0}' der Tabelle '{1}' ist nicht zugeordnet", field, table)));
        }

        private static bool IsMapped(Settings settings, string table, string field)
        {
            // Missing settings, a missing table or field entry, or a blank source column all count
            // as unmapped. For example, a field mapped to " " is reported like one that is not
            // listed.
            return settings?.FieldMappings != null
                && settings.FieldMappings.TryGetValue(table, out var fields)
                && fields.TryGetValue(field, out var source)
                && !string.IsNullOrWhiteSpace(source);
        }

        #endregion
    }
}
