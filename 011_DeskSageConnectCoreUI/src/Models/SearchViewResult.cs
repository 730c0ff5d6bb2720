namespace Desk.SageConnect.Core.UI.Models
{
    /// <summary>
    /// Eine Zeile im Suchdialog; die Spalten werden per GetList nach ihren Aliasen gefüllt.
    /// </summary>
    public class SearchViewResult
    {
        public string Key { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }
        public string Value3 { get; set; }
        public string Value4 { get; set; }
        public string Value5 { get; set; }

        /// <summary>
        /// The key is what the caller puts into its edit, for example the account number.
        /// </summary>
        public override string ToString()
        {
            return Key;
        }
    }
}
