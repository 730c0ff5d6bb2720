/*
 * Holds one product's license state for Newtonsoft.Json. Most members are left out of the written
 * JSON when they hold their default value: null for reference and nullable types, false for the
 * plain bools. Valid is the exception and is always written, so a reader sees an explicit false
 * rather than a missing key.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace desk.LicensingSystem.Core.Models
{

    public class LicenseData
    {

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public string ActiveFor { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public string Key { get; set; }

        /// <summary>
        /// Include on the property overrides any serializer-wide setting that ignores defaults, so
        /// false still appears in the JSON.
        /// </summary>
        [DefaultValue(false)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool Valid { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public List<string> Features { get; set; }

        /// <summary>
        /// Value tuples are written as objects with Item1 and Item2, because tuple element names
        /// are not kept at runtime.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public List<(string, string)> Parameter { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public List<(string, string)> Values { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public DateTime? ExpiriDate { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public bool? Flag { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public string Customer { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public string Matchcode { get; set; }

        /// <summary>
        /// With no DefaultValue attribute, Ignore compares against the type default, so only null
        /// is dropped.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Customer2 { get; set; }

        /// <summary>
        /// Omitted from the JSON when false, so readers must treat a missing key as false.
        /// </summary>
        [DefaultValue(false)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Enterprise { get; set; }
  
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public string Checksum { get; set; }

        /// <summary>
        /// Like Enterprise, a false value is left out of the output.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(false)]
        public bool Offline { get; set; }
       
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(false)]
        public string Note { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public List<string> NamedUser { get; set; }
    }
}
