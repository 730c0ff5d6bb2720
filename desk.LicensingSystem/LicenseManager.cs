using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace desk.LicensingSystem
{
    /// <summary>
    /// Client of the licensing service's REST API. The address comes from SettingsManager; when
    /// none is set, the default values stored in the registry (StoreDefaultValues) are used.
    /// </summary>
    public static class LicenseManager
    {
        #region Felder

        private const string SETTINGS_KEY = @"SOFTWARE\desk\LicensingClient";
        private const int TIMEOUT = 10000;

        private static HostedSettings _settingsManager;

        #endregion

        #region Einstellungen

        /// <summary>
        /// The service address in use; read from the stored default values until one is set.
        /// </summary>
        public static HostedSettings SettingsManager
        {
            get
            {
                if (_settingsManager == null)
                    _settingsManager = LoadDefaultValues();
                return _settingsManager;
            }
            set => _settingsManager = value;
        }

        /// <summary>
        /// True when a host and a port of the licensing service are known.
        /// </summary>
        public static bool HasSettings()
        {
            var settings = SettingsManager;
            return settings != null && !string.IsNullOrWhiteSpace(settings.Host) && settings.Port > 0;
        }

        /// <summary>
        /// Stores host and port as the default values for every later start (HKLM).
        /// </summary>
        public static void StoreDefaultValues(string host, int port)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(SETTINGS_KEY))
            {
                key.SetValue("Host", host, RegistryValueKind.String);
                key.SetValue("Port", port, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Drops the address set in code, so the stored default values apply again.
        /// </summary>
        public static void Reset()
        {
            _settingsManager = null;
        }

        private static HostedSettings LoadDefaultValues()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(SETTINGS_KEY))
            {
                var host = key?.GetValue("Host") as string;
                var port = key?.GetValue("Port");

                if (string.IsNullOrWhiteSpace(host) || !(port is int))
                    return null;

                return new HostedSettings(host, (int)port);
            }
        }

        #endregion

        #region Dienst

        /// <summary>
        /// True when the licensing service answers /api/ping with "pong".
        /// </summary>
        public static bool Ping()
        {
            try
            {
                return Get("ping") == "pong";
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the product and its licence for this computer from the licensing service. An
        /// unknown product comes back with an invalid licence.
        /// </summary>
        public static Product GetProduct(string productName)
        {
            var json = Get("license?applicationname=" + Uri.EscapeDataString(productName)
                           + "&computername=" + Uri.EscapeDataString(Environment.MachineName));

            return JsonConvert.DeserializeObject<Product>(json);
        }

        /// <summary>
        /// Lets the licensing service read the licences again from the licence server.
        /// </summary>
        public static bool RefreshLicensingInformations()
        {
            try
            {
                Get("refresh");
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        private static string Get(string path)
        {
            if (!HasSettings())
                throw new InvalidOperationException("Lizenz Server Einstellungen nicht gesetzt.");

            var request = (HttpWebRequest)WebRequest.Create(SettingsManager.BaseUrl + path);
            request.Method = "GET";
            request.Timeout = TIMEOUT;

            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        #endregion
    }
}
