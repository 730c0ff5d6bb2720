/*
 * Response of the DataClassExecute service. GetNextFreeNumber in API reads only ReturnValue, the
 * next free number, and returns null on a failed request without reading ErrorMessage. Fields
 * typed object accept whatever JSON shape the server sends.
 */
using Newtonsoft.Json;

namespace Desk.Sage.AppServer.Communication.Models
{
    public class DataClassOut
    {
        #region Properties

        [JsonProperty(PropertyName = "$url")]
        public string url { get; set; }

        public string ReturnValue { get; set; }

        public object ReturnValue2 { get; set; }

        public object ReturnValue3 { get; set; }

        public object Matchcode { get; set; }

        public object Matchcode2 { get; set; }

        public object Matchcode3 { get; set; }

        public string ErrorMessage { get; set; }

        public object InfoMessage { get; set; }

        public object DataClassFullname { get; set; }

        public object DataClassTitle { get; set; }

        public int AccountType { get; set; }

        public object LocatorValue { get; set; }

        public object LocatorSign { get; set; }

        #endregion
    }
}
