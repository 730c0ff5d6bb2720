/*
 * ZkdItem is a Json.NET data model of amounts, percentages, text fields, a date and flags. It
 * follows the Lagerplatz pattern of a settable $url and fixed get-only $key and $uuid that are
 * never read from incoming JSON.
 */
using Newtonsoft.Json;
using System;

namespace Desk.Sage.AppServer.Communication.Models.Belege
{
    public class ZkdItem
    {
        [JsonProperty("$url")]
        public string url { get; set; }
        [JsonProperty("$key")]
        public string key { get { return " MA=="; } }
        [JsonProperty("$uuid")]
        public string uuid { get { return Guid.Empty.ToString(); } }
        /// <summary>
        /// Both percentages are single-precision floats, so decimal fractions from the JSON are
        /// held only approximately.
        /// </summary>
        public float SkontoProzent1 { get; set; }
        public float SkontoProzent2 { get; set; }
        public float Betrag { get; set; }
        public int KreditkartenGueltigkeit { get; set; }
        public bool IstStandard { get; set; }
        /// <summary>
        /// A non-nullable DateTime stays default(DateTime) when the JSON omits it and has no way to
        /// represent null.
        /// </summary>
        public DateTime Faelligkeit { get; set; }
        public string Zkd { get; set; }
        public string Inkassoart { get; set; }
        public string Nettobedingung { get; set; }
        public string Skontobedingung1 { get; set; }
        public string Skontobedingung2 { get; set; }
        public string KreditkartenGesellschaft { get; set; }
        public string KreditkartenNummer { get; set; }
        public string KreditkartenGenehmigung { get; set; }
        public string KreditkartenInhaber { get; set; }
        public string EKAzv { get; set; }
        public int AutoId { get; set; }
        public bool IsSelected { get; set; }
        public bool IsDirty { get; set; }
        public bool IsTemporarySaved { get; set; }
    }
}
