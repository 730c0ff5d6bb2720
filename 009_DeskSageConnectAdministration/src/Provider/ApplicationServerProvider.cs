/*
 * Connects to the application server's SData HTTPS Basic endpoint with a fixed user name and a
 * given password. The constructor runs three steps in order: it builds the Basic header, reads the
 * endpoint address from the local machine registry, and then probes "/ol/". The probe sets IsValid
 * and Error. GetRessources works only after a probe that succeeded; it fetches the package list
 * filtered by partner id and parses it into a feed. Failures are stored in Error and end in a null
 * result, not an exception.
 */
using Desk.Essentials;
using Desk.SageConnect.Administration.Models;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Microsoft.Win32;

namespace Desk.SageConnect.Administration.Provider
{
    internal class ApplicationServerProvider
    {
        public string BasicURL { get; private set; }

        public bool IsValid { get; private set; }

        public string Error { get; private set; }

        private string _authorization;

        /// <summary>
        /// The order matters: CheckConnection needs both _authorization and BasicURL, so those two
        /// are set before the probe.
        /// </summary>
        public ApplicationServerProvider(string password)
        {
            CreateAuth(password);
            ReadURL();
            CheckConnection();
        }

        private void CreateAuth(string password)
        {
            // Standard Basic credentials are Base64 of "user:password" in ASCII; Encoding.ASCII
            // turns any non-ASCII character of the password into '?'.
            string _accessKey = Convert.ToBase64String(Encoding.ASCII.GetBytes($"AppDesigner:{password}"));
            _authorization = "Basic " + _accessKey;
        }

        private void ReadURL()
        {
            // Reads under WOW6432Node, the 32-bit registry view. If the key is missing, BasicURL
            // stays null, the probe is skipped and IsValid stays false.
            RegistryKey AppServerKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Sage\\Office Line\\9.0\\Application Server");

            if (AppServerKey == null) { return; }

            // Takes the first installed version subkey that the registry returns; the rest are
            // ignored.
            string version = AppServerKey.GetSubKeyNames().FirstOrDefault();

            if (string.IsNullOrWhiteSpace(version)) { return; }

            RegistryKey HttpBasicKey = Registry.LocalMachine.OpenSubKey($"SOFTWARE\\WOW6432Node\\Sage\\Office Line\\9.0\\Application Server\\{version}\\SData Endpoints\\HttpsBasic");

            if (HttpBasicKey == null) { return; }

            // The Address value is the base that both the probe URL and the package URL are built
            // on.
            BasicURL = HttpBasicKey.GetValue("Address").ToString();
        }

        private void CheckConnection()
        {
            // With no address, the method returns at once, so IsValid stays false and Error stays
            // null.
            if (string.IsNullOrWhiteSpace(BasicURL)) { return; }

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(BasicURL + "/ol/");
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "GET";
                httpWebRequest.Headers.Add("Authorization", _authorization);

                // GetResponse throws WebException for error statuses, so 401 or 500 end up in the
                // catch; the check below only sees statuses that did not throw.
                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                IsValid = httpResponse != null && httpResponse.StatusCode == System.Net.HttpStatusCode.OK;

                if (!IsValid) { Error = $"{httpResponse.StatusCode} {httpResponse.StatusDescription}"; }
            }

            catch (Exception ex)

            {
                IsValid = false;
                Error = ex.Message;
            }
        }

        internal feed GetRessources()
        {
            // Without a successful probe, nothing is sent and the caller gets null.
            if (!IsValid) { return null; }

            try
            {
                // The query is URL-encoded: %20 is a space and %27 is a single quote, which gives
                // a where clause of the form PartnerId eq '...'.
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(BasicURL + "/ol/ControlCenterDesigner/-/Packages" + "?where=PartnerId%20eq%20%27YOUR_PARTNER_ID%27");
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "GET";
                httpWebRequest.Headers.Add("Authorization", _authorization);

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                // A status other than OK that does not throw falls through to return null and
                // leaves Error unchanged.
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();

                        // Reads the whole body into memory first and then deserializes it as Atom
                        // XML into feed.
                        return result.DeserializeXML<feed>();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the last failure message is kept; it overwrites any earlier message from
                // the probe.
                Error = ex.Message;
            }

            return null;
        }
    }
}
