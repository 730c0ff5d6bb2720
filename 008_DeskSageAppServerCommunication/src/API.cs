#region Using Directives

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using Desk.Sage.AppServer.Communication.Models;
using Desk.Sage.AppServer.Communication.Models.Belege;

using Newtonsoft.Json;

using RestSharp;
using RestSharp.Authenticators;

#endregion

namespace Desk.Sage.AppServer.Communication
{
    public class API
    {
        #region Class Members

        private readonly RestClient client;
        private readonly string BaseURL;

        #endregion

        #region Constructor

        public API(string database, short mandantId)
        {
            // The "{contract}" placeholder stays in the base address; each call replaces it with
            // its own contract ("MasterData" or "ControlCenterMetadata"). If no endpoint is found
            // in the registry, the address starts at "/ol/" with no host, and requests built from
            // it cannot reach a server.
            BaseURL = APIHelper.AppServerEndpoint() + "/ol/{contract}/" + string.Format("{0};{1}/", database, mandantId);

            client = new RestClient();
            // Basic authentication with user "Sage" and an empty password is sent on every request
            // made through this client.
            client.Authenticator = new HttpBasicAuthenticator("Sage", string.Empty);
            client.UserAgent = "Sage";
            // Responses are read through APIHelper.JsonSerializer, so typed results come from
            // Newtonsoft rather than RestSharp's built-in JSON handling.
            client.UseSerializer<APIHelper.JsonSerializer>();

            // Certificates are accepted only when the platform reports no policy errors, so a
            // server with a self-signed or mismatched certificate will make every call fail.
            client.RemoteCertificateValidationCallback = (object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) => {

                return sslPolicyErrors == SslPolicyErrors.None;
            };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns default(T) on any non-200 status, transport failure or empty body, so callers
        /// cannot tell a failed call from an empty result.
        /// </summary>
        private T GETRequest<T>(string URL, Dictionary<string, string> headers, DataFormat dataFormat = DataFormat.Json)
        {
            RestRequest request = new RestRequest(URL, Method.GET);
            request.RequestFormat = dataFormat;
            request.AddHeaders(headers);
            IRestResponse<T> response = client.Get<T>(request);

            if (response.StatusCode == HttpStatusCode.OK && response.Data != null)
                return response.Data;
            else
                return default(T);
        }

        private T POSTRequest<T>(string URL, Dictionary<string, string> headers, object data)
        {
            RestRequest request = new RestRequest(URL, Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeaders(headers);

            // The body is serialized here with default Newtonsoft settings, not with the client's
            // serializer, so its ignore-reference-loop setting does not apply to request bodies.
            var json = JsonConvert.SerializeObject(data);
            request.AddParameter("application/json", json, ParameterType.RequestBody);

            // Failures are reported only as default(T); nothing is thrown for HTTP errors.
            IRestResponse<T> response = client.Execute<T>(request);

            if (response.StatusCode == HttpStatusCode.OK && response.Data != null)
                return response.Data;
            else
                return default(T);
        }

        /// <summary>
        /// gibt die Lieferanten zurück, deren Name den jeweiligen Suchbegriff beinhaltet
        /// Achtung: zur Suche kann auch mit vorangestelltem * oder mit Namen gesucht werden!
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public List<(string Key, string Description)> AutoCompleteLieferanten(string searchString)
        {
            return AutoComplete(searchString, "clsLieferantensuche", "ediEKBelegerfassung.Sage.Wawi", "DataEdit");
        }

        /// <summary>
        /// gibt die Kunden zurück, deren Name den jeweiligen Suchbegriff beinhaltet
        /// Achtung: zur Suche kann auch mit vorangestelltem * oder mit Namen gesucht werden!
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public List<(string Key, string Description)> AutoCompleteKunden(string searchString)
        {
            return AutoComplete(searchString, "clsKundensuche", "ediVKBelegerfassung.Sage.Wawi", "DataEdit");
        }

        /// <summary>
        /// gibt die Artikel zurück, deren Artikelnummer den angegebenen Suchstring beinhaltet
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public List<(string Key, string Description1)> AutoCompleteArtikel(string searchString)
        {
            return AutoComplete(searchString, "clsArtikelVarianten", "ediVKBelegerfassung.Sage.Wawi", "DataEdit");
        }

        /// <summary>
        /// führt eine AutoComplete-Suche in den entsprechenden Sage-Datenklassen aus
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public List<(string Key, string Description1)> AutoComplete(string searchString, string className, string partContext, string partContextType)
        {
            var suggestions = new List<(string Key, string Description1)>();
            var url = (BaseURL + "$service/DataClassAutoComplete?language=de").Replace("{contract}", "ControlCenterMetadata");

            var request = new DataClassIn()
            {
                CurrentNumber = 0,
                PartnerId = "Sage",
                PackageId = "System",
                Name = className,
                InputValue1 = searchString,
                InputValue2 = string.Empty,
                InputValue3 = string.Empty,
                OldValue = string.Empty,
                InputMask = new InputMask(),
                Usage = "1",
                url = url
            };

            // A null result means the request failed. A non-null response whose Suggestions list
            // is null would throw at ForEach.
            var response = POSTRequest<AutoCompleteResponse>(url, APIHelper.GenerateHeader(partContext, partContextType, "", "Undefined"), request);

            if (response != null)
            {
                response.Suggestions.ForEach(s => {
                    // The key is Info1a, and the text shown is Info1a and Info1b joined by " | ",
                    // for example "10001 | Miller".
                    suggestions.Add((s.Info1a, s.Info1a + " | " + s.Info1b));
                });
            }

            return suggestions;
        }

        /// <summary>
        /// lädt ein Template für die Methode POSTRequest
        /// Hinweis: einfach die geladene Instanz aus dem Template verändern und via POSTRequest an die Schnittstelle übergeben
        /// einziges Problem: man kriegt nur die bisher verfügbare Struktur aus dem Template-Objekt => mehr Felder gehen nicht via strVKBeleg.Sage.Wawi 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T LoadTemplate<T>(string datasource, string partContext, string partContextType)
        {
            // "$children" is included so that the template carries its nested child structure,
            // which the caller edits and posts back.
            var url = (BaseURL + datasource + "/$template?include=$children&language=de").Replace("{contract}", "MasterData");
            return GETRequest<T>(url, APIHelper.GenerateHeader(partContext, partContextType, "", "Undefined"));
        }

        /// <summary>
        /// speichert bzw. erstellt eine Sage-Verkaufsbelege
        /// </summary>
        /// <returns></returns>
        public VKBelegRequest SaveVKBeleg(VKBelegRequest belegItem)
        {
            var url = (BaseURL + "strVKBeleg.Sage.Wawi").Replace("{contract}", "MasterData");
            // The record address with the fixed key "('MA==')" goes into the body's "$url", while
            // the POST itself targets the collection address without a key.
            string url2 = url + "('MA==')";

            belegItem.url = url2;

            // Unlike the other calls, this one leaves the sub-context headers at GenerateHeader's
            // defaults. A null return means the save failed or produced no readable response.
            return POSTRequest<VKBelegRequest>(url, APIHelper.GenerateHeader("ediVKBelegerfassung.Sage.Wawi", "DataEdit"), belegItem);
        }

        /// <summary>
        /// liefert die nächste freie Artikelnummer
        /// </summary>
        /// <returns></returns>
        public string GetNextArticlenumber(string prefix = "*")
        {
            return GetNextFreeNumber("clsArtikel", "ediArtikelstamm.Sage.Wawi", prefix);
        }

        /// <summary>
        /// liefert die nächste freie Kundennummer
        /// </summary>
        /// <returns></returns>
        public string GetNextCustomernumber(string prefix = "*")
        {
            return GetNextFreeNumber("clsKundenstamm", "ediKundenstamm.Sage.Wawi", prefix);
        }

        /// <summary>
        /// liefert die nächste freie Lieferantennummer
        /// </summary>
        /// <returns></returns>
        public string GetNextSuppliernumber(string prefix = "*")
        {
            return GetNextFreeNumber("clsLieferantenstamm", "ediLieferantenstamm.Sage.Wawi", prefix);
        }

        /// <summary>
        /// generische Suche nach der nächsten freien Adresse / Artikelnummer
        /// </summary>
        /// <param name="dataclass"></param>
        /// <param name="partContext"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        private string GetNextFreeNumber(string dataclass, string partContext, string prefix = "*")
        {
            var url = (BaseURL + "$service/DataClassExecute?language=de").Replace("{contract}", "ControlCenterMetadata");

            // A trailing "*" is required; "AB" becomes "AB*" and "*" stays "*". A null prefix
            // throws here.
            if (!prefix.EndsWith("*"))
                prefix += "*";

            var request = new DataClassIn()
            {
                CurrentNumber = 0,
                PartnerId = "Sage",
                PackageId = "System",
                Name = dataclass,
                InputValue1 = prefix,
                InputValue2 = string.Empty,
                InputValue3 = string.Empty,
                OldValue = string.Empty,
                InputMask = new InputMask() { PresetNewEntry = "*" },
                Usage = "1",
                url = url,
            };

            var response = POSTRequest<DataClassOut>(url, APIHelper.GenerateHeader(partContext, "DataEdit", "", "Undefined"), request);

            // Returns null on failure; the server's ErrorMessage is not passed on.
            if (response != null)
                return response.ReturnValue;
            else
                return null;
        }

        #endregion
    }
}
