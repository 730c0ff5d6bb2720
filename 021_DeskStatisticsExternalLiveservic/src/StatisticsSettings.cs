using Newtonsoft.Json;
using System;
using System.IO;

namespace Desk.Statistics.External
{
    /// <summary>
    /// Einstellungen des Statistik-Dienstes, aus "Desk.Statistics.External.json" neben dem Programm.
    /// </summary>
    public class StatisticsSettings
    {
        /// <summary>
        /// Adresse des SOAP-Dienstes
        /// </summary>
        public string ServiceUrl { get; set; } = "http://localhost/Liveservice/statistics.asmx";

        /// <summary>
        /// Kennwort des Dienstes
        /// </summary>
        public string Secret { get; set; }

        /// <summary>
        /// Läd die Einstellungen; ohne Datei gelten die Vorgaben.
        /// </summary>
        public static StatisticsSettings Load()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Desk.Statistics.External.json");
            if (File.Exists(path))
            {
                return JsonConvert.DeserializeObject<StatisticsSettings>(File.ReadAllText(path));
            }

            return new StatisticsSettings();
        }
    }
}
