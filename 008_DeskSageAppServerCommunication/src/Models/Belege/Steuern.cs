/*
 * Steuern is a Json.NET data model holding one Steuercode and three flags, with a settable $url
 * and the same fixed get-only $key and $uuid as Lagerplatz.
 */
using Newtonsoft.Json;
using System;

namespace Desk.Sage.AppServer.Communication.Models.Belege
{
    public class Steuern
    {
        [JsonProperty("$url")]
        public string url { get; set; }
        [JsonProperty("$key")]
        public string key { get { return " MA=="; } }
        [JsonProperty("$uuid")]
        public string uuid { get { return Guid.Empty.ToString(); } }
        public int Steuercode { get; set; }
        public bool IsSelected { get; set; }
        public bool IsDirty { get; set; }
        public bool IsTemporarySaved { get; set; }
    }

}
