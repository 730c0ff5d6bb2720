/*
 * Lagerplatz is a Json.NET data model with no behaviour. Three members are mapped to $url, $key
 * and $uuid, and the rest serialize under their own C# names. Positionen carries an array of these
 * entries.
 */
using Newtonsoft.Json;
using System;

namespace Desk.Sage.AppServer.Communication.Models.Belege
{
    public class Lagerplatz
    {
        [JsonProperty("$url")]
        public string url { get; set; }
        /// <summary>
        /// This property is get-only and returns the same literal for every instance, so it is
        /// always written out and never takes a value from incoming JSON. $uuid below works the
        /// same way.
        /// </summary>
        [JsonProperty("$key")]
        public string key { get { return " MA=="; } }
        [JsonProperty("$uuid")]
        public string uuid { get { return Guid.Empty.ToString(); } }
        public int PlatzHandle { get; set; }
        public int RueckmeldungHandle { get; set; }
        public float MengeBasis { get; set; }
        public float Menge { get; set; }
        public string Kurzbezeichnung { get; set; }
        public float Bestand { get; set; }
        public int LagerbuchungHandle { get; set; }
        public int BestandsHandle { get; set; }
        public int LaufendeNummer { get; set; }
        public int PicklistenPositionsHandle { get; set; }
        public bool BestandBuchen { get; set; }
        public bool IsSelected { get; set; }
        public bool IsDirty { get; set; }
        public bool IsTemporarySaved { get; set; }
        public object[] SeriennummernEintraege { get; set; }
        public object[] ChargenCollection { get; set; }
    }
}
