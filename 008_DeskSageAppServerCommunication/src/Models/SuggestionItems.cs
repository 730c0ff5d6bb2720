/*
 * Shapes for the DataClassAutoComplete response, deserialized by APIHelper.JsonSerializer.
 * API.AutoComplete reads only Suggestions and turns each item into a pair of Info1a and "Info1a |
 * Info1b". For example, Info1a "10001" and Info1b "Muster" give ("10001", "10001 | Muster").
 * SuggestionData is a tabular form: Columns with index, key, name and data type, and Rows holding
 * lists of values.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Desk.Sage.AppServer.Communication.Models
{
    public class AutoCompleteResponse
    {
        #region Properties

        [JsonProperty(PropertyName = "$url")]
        public string url { get; set; }

        public string ReturnValue { get; set; }

        public string ReturnValue2 { get; set; }

        public string ReturnValue3 { get; set; }

        public List<SuggestionItem> Suggestions { get; set; }

        public Suggestiondata SuggestionData { get; set; }

        public string FormattedInputValue { get; set; }

        #endregion
    }

    public class Suggestiondata
    {
        #region Properties

        public List<ColumnItem> Columns { get; set; }

        public List<RowItem> Rows { get; set; }

        #endregion
    }

    public class ColumnItem
    {
        #region Properties

        public int Index { get; set; }

        public string Key { get; set; }

        public string Name { get; set; }

        public string DataType { get; set; }

        #endregion
    }

    public class RowItem
    {
        #region Properties

        public List<ValueItem> Values { get; set; }

        #endregion
    }

    public class ValueItem
    {
        #region Properties

        [JsonProperty(PropertyName = "$url")]
        public string url { get; set; }

        [JsonProperty(PropertyName = "$key")]
        public string key { get; set; }

        public int Index { get; set; }

        public string Value { get; set; }

        public bool IsMatch { get; set; }

        #endregion
    }

    public class SuggestionItem
    {
        #region Properties

        public string Key { get; set; }

        public string Key2 { get; set; }

        /// <summary>
        /// Info1a becomes the key of each autocomplete result and the front of its description.
        /// </summary>
        public string Info1a { get; set; }

        /// <summary>
        /// Appended after " | " to form the description.
        /// </summary>
        public string Info1b { get; set; }

        public string Info2a { get; set; }

        public string Info2b { get; set; }

        public string LocatorValue { get; set; }

        public string DataClassFullname { get; set; }

        public string DataClassTitle { get; set; }

        #endregion
    }
}
