using Desk.Statistics.External.Liveservice;
using System;
using System.ServiceModel;

namespace Desk.Statistics.External
{
    /// <summary>
    /// Meldet Mengen (Übertragungen, Belege ...) eines Kunden und Mandanten an den Statistik-Dienst.
    /// Nur die synchronen Operationen des Dienstes werden verwendet.
    /// </summary>
    public class StatisticsProvider
    {
        private readonly string _customer;
        private readonly short _clientId;

        /// <summary>
        /// Erstellt den Provider für einen Kunden und Mandanten.
        /// </summary>
        public static StatisticsProvider Create(string customer, short clientId)
        {
            return new StatisticsProvider(customer, clientId);
        }

        private StatisticsProvider(string customer, short clientId)
        {
            _customer = customer;
            _clientId = clientId;
        }

        /// <summary>
        /// Meldet eine Menge ohne Unterpunkt.
        /// </summary>
        public void Add(DateTime date, string plugin, int amount)
        {
            Add(date, plugin, null, amount);
        }

        /// <summary>
        /// Meldet eine Menge an den Dienst, den die Einstellungen nennen. Fehler werden an den Aufrufer weitergegeben.
        /// </summary>
        public void Add(DateTime date, string plugin, string child, int amount)
        {
            var settings = StatisticsSettings.Load();
            var binding = new BasicHttpBinding(settings.ServiceUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);

            var client = new statisticsSoapClient(binding, new EndpointAddress(settings.ServiceUrl));
            try
            {
                client.AddStatistics(_customer, _clientId, settings.Secret, date, plugin, child, amount);
                client.Close();
            }
            catch
            {
                client.Abort();
                throw;
            }
        }
    }
}
