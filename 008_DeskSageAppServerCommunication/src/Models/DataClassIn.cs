/*
 * Request body posted to the App Server's DataClassAutoComplete and DataClassExecute services.
 * Newtonsoft writes property names as declared, except the fields mapped to $url and $key.
 * Properties left unset, such as Parameters in the API calls, are written as null.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Desk.Sage.AppServer.Communication.Models
{
    public class DataClassIn
    {
        #region Properties

        /// <summary>
        /// API sets this to the same service URL the request is posted to.
        /// </summary>
        [JsonProperty(PropertyName = "$url")]
        public string url { get; set; }

        public string PartnerId { get; set; }

        public string PackageId { get; set; }

        public string Name { get; set; }

        public string InputValue1 { get; set; }

        public string InputValue2 { get; set; }

        public string InputValue3 { get; set; }

        public string OldValue { get; set; }

        /// <summary>
        /// Both API callers send 0 here, together with Usage "1".
        /// </summary>
        public int CurrentNumber { get; set; }

        public InputMask InputMask { get; set; }

        public string Usage { get; set; }

        public List<Parameter> Parameters { get; set; }

        #endregion

        #region Class Parameter

        public class Parameter
        {
            #region Properties

            [JsonProperty(PropertyName = "$url")]
            public string url { get; set; }

            [JsonProperty(PropertyName = "$key")]
            public string key { get; set; }

            public string Name { get; set; }

            public string DataType { get; set; }

            public string Value { get; set; }

            public bool IsValueList { get; set; }

            #endregion
        }

        #endregion
    }
}
