using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace desk.LicensingSystem
{
    /// <summary>
    /// The licence of a product as the licensing service returns it. Members the service leaves
    /// out of the JSON read back as null or false.
    /// </summary>
    public class License
    {
        /// <summary>
        /// Settable, so a caller can mark a licence it found expired as invalid.
        /// </summary>
        public bool Valid { get; set; }

        public List<string> Features { get; set; }

        public string Customer { get; set; }

        public string Matchcode { get; set; }

        public DateTime? ExpiriDate { get; set; }

        /// <summary>
        /// The expiry date as a value (null when the licence has none).
        /// </summary>
        [JsonIgnore]
        public DateTime? ExpiriDateValue => ExpiriDate;

        public bool Offline { get; set; }
    }
}
