/*
 * Builds a file name from a format string whose {type:parameter} placeholders are replaced with
 * the current time, a new GUID or a value from the first row of a DataSet table. CreateFileName
 * checks its inputs, splits off a trailing extension, collects the placeholders and resolves each
 * through GetValue. Invalid input is logged through ReturnEmptyAndShowError and yields an empty
 * string, while placeholders that cannot be resolved become empty text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{
    public class FileNameCreator : LoggableProvider
    {
        public static FileNameCreator Create(ILogProvider log)
        {
            return new FileNameCreator(log);
        }

        protected FileNameCreator(ILogProvider log) : base(log)
        {

        }

        /// <summary>
        /// Create a filename based on a format and data.
        /// </summary>
        /// <param name="data">DataSet with all the data</param>
        /// <param name="format">Format for the result</param>
        /// <returns>The filename based on the format and data (can be empty string if errors occur)</returns>
        public string CreateFileName(DataSet data, string format)
        {
            if (string.IsNullOrWhiteSpace(format))
            {
                return ReturnEmptyAndShowError("Dateinamensformat ist leer.");
            }

            if (data == null)
            {
                return ReturnEmptyAndShowError("Belegdaten sind leer. Dateiname kann nicht erstellt werden.");
            }

            if (data.Tables.Count == 0)
            {
                return ReturnEmptyAndShowError("Belegdaten Tabellen sind leer. Dateiname kann nicht erstellt werden.");
            }

            // Everything after the last dot becomes the extension, if that dot follows the last
            // placeholder. For example, "Beleg_{field:Kopf.Nr}.xml" gives ".xml", and the rest,
            // "Beleg_{field:Kopf.Nr}", is what gets scanned for placeholders.
            string extension = format.LastIndexOf('.') > format.LastIndexOf('}') ? $".{format.Split('.').Last()}" : string.Empty;
            if (extension.Length > 0)
            {
                format = format.Replace(extension, "");
            }

            // A placeholder is a brace pair with no closing brace inside, such as {date:yyyyMMdd};
            // Replace swaps every identical placeholder on its first pass, so two {guid}
            // occurrences get the same GUID.
            List<string> elements = Regex.Matches(format, @"\{([^\}]*)\}").Cast<Match>().Select(p => p.Value).ToList();
            if (elements.Any())
            {
                foreach (var element in elements)
                {
                    string value = GetValue(element, data);
                    format = format.Replace(element, value);
                }
            }
            return $"{format}{extension}";
        }

        private string GetValue(string element, DataSet data)
        {
            // Without a colon, type and parameter are the same text: {date} gives type date and
            // parameter date, which is why the checks below treat a parameter equal to the type
            // name as no format and use the default ToString.
            element = element.Trim().TrimStart('{').TrimEnd('}');
            string type = element.Split(':').First();
            string param = element.Split(':').Last();

            if (!string.IsNullOrWhiteSpace(type))
            {
                if (type.ToLower() == "date") // Variable tatsächliches Datum (Belegdatum könnte im Dialog geändert werden, tatsächliches Datum ist maßgeblich)
                {
                    if (!string.IsNullOrWhiteSpace(param) && param.ToLower() != "date")
                    {
                        // The parameter is a DateTime format string; for example, {date:yyyyMMdd}
                        // gives eight digits for the current local date.
                        return DateTime.Now.ToString(param);
                    }

                    return DateTime.Now.ToString();
                }
                else if (type.ToLower() == "field" && !string.IsNullOrWhiteSpace(param) && param.Split('.').Count() == 2)
                {
                    // A field parameter needs exactly one dot, as in Table.Column; the value comes
                    // from row 0 only, and a missing table, column or row, or a null or DBNull
                    // value, ends in an empty string.
                    string tableName = param.Split('.').First();
                    string columnName = param.Split('.').Last();

                    if (data != null && data.Tables.Contains(tableName) && data.Tables[tableName].Rows.Count > 0 && data.Tables[tableName].Columns.Contains(columnName))
                    {
                        object value = data.Tables[tableName].Rows[0][columnName];
                        if (value != null && !DBNull.Value.Equals(value))
                        {
                            return value.ToString();
                        }
                    }
                }
                else if (type.ToLower() == "guid")
                {
                    if (!string.IsNullOrWhiteSpace(param) && param.ToLower() != "guid")
                    {
                        // The parameter is a Guid format specifier such as N or D; an unknown
                        // specifier makes ToString throw FormatException, which CreateFileName
                        // does not catch.
                        return Guid.NewGuid().ToString(param);
                    }

                    return Guid.NewGuid().ToString();
                }
            }

            return string.Empty;
        }

        private string ReturnEmptyAndShowError(string error)
        {
            Log.Error(error);
            return string.Empty;
        }
    }
}
