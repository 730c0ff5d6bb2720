/*
 * Supplies what the API class builds its requests from: the App Server base address read from the
 * local machine's registry, a fresh header dictionary per call, and the JSON serializer the
 * RestClient is set to use. AppServerEndpoint is called once per API instance when its base URL is
 * built. GenerateHeader is called for every request, so each request carries its own values.
 */
#region Using Directives

using Microsoft.Win32;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using RestSharp.Serialization;

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Desk.Sage.AppServer.Communication
{
    public static class APIHelper
    {
        #region  Methods

        /// <summary>
        /// Generiert den Header
        /// </summary>
        /// <param name="partContext"></param>
        /// <param name="partContextType"></param>
        /// <param name="subContext"></param>
        /// <param name="subContextType"></param>
        /// <returns></returns>
        internal static Dictionary<string, string> GenerateHeader(string partContext, string partContextType, string subContext = "", string subContextType = "Undefined")
        {
            // A new dictionary is built on each call, so per-request values are recomputed.
            // X-SAGE-CorrelationID gets a new GUID every time. The year and the short date come
            // from the local clock, and the date is formatted by the current culture. The
            // subcontext defaults to an empty string with type "Undefined".
            return new Dictionary<string, string>()
            {
                { "Accept", "application/json,application/atom+xml" },
                { "User-Agent", "Sage" },
                { "X-ApplicationId", "Abf" },
                { "X-ContextToken", "Application" },
                { "X-SubContext", subContext },
                { "X-SubContextType", subContextType },
                { "X-PartContext", partContext },
                { "X-PartContextType", partContextType },
                { "X-ApplicationYear", DateTime.Now.Year.ToString() },
                { "X-ApplicationDate", DateTime.Now.ToShortDateString() },
                { "X-MachineName", Environment.MachineName },
                { "X-DetailDialogContext", "" },
                { "X-SuppressDetailDataRecordLoad", "" },
                { "X-SAGE-CorrelationID", System.Guid.NewGuid().ToString() },
                { "Cache-Control", "no-store,no-cache"},
                { "Pragma", "no-cache" }
            };
        }

        /// <summary>
        /// liefert die Endpoint-Adresse, die auf dem System konfiguriert ist
        /// </summary>
        /// <returns></returns>
        public static string AppServerEndpoint()
        {
            // Any exception while reading the registry, such as missing access rights, ends in
            // null instead of reaching the caller.
            try
            {
                // This key is opened under the 32-bit view node; if it is absent, the method
                // returns null.
                var baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Sage\Office Line\");

                if (baseKey != null)
                {
                    // Walks every version subkey, then every settings subkey below Application
                    // Server, skipping versions or settings that lack the next key.
                    foreach (var version in baseKey.GetSubKeyNames())
                    {
                        RegistryKey versionKey = baseKey.OpenSubKey(version);

                        if (versionKey != null)
                        {
                            RegistryKey appServerKey = versionKey.OpenSubKey("Application Server");

                            if (appServerKey != null)
                            {
                                foreach (var setting in appServerKey.GetSubKeyNames())
                                {
                                    if (setting != null)
                                    {
                                        RegistryKey settingsKey = appServerKey.OpenSubKey(setting);

                                        if (settingsKey != null)
                                        {
                                            RegistryKey endpointkey = settingsKey.OpenSubKey(@"SData Endpoints\HttpsBasic");

                                            if (endpointkey != null)
                                            {
                                                // The first settings key that has an SData
                                                // Endpoints\HttpsBasic subkey decides the result:
                                                // its Address value as a string, or null if it has
                                                // no Address. Later keys are not searched.
                                                return (endpointkey.GetValueNames().Contains("Address")) ? endpointkey.GetValue("Address").ToString() : null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached when no settings key has an HttpsBasic endpoint.
                return null;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region Class JsonSerializer

        /// <summary>
        /// wird von RestClient verwendet, um aus den Objekten ein JSON-String zu erstellen
        /// </summary>
        public class JsonSerializer : IRestSerializer
        {
            #region Constructor

            public JsonSerializer()
            {
                // Defaults to JSON; SupportedContentTypes follows any later change of this
                // property.
                ContentType = "application/json";
            }

            #endregion

            #region Properties

            public string ContentType { get; set; }

            public string[] SupportedContentTypes
            {
                get
                {
                    return new List<string>() { ContentType }.ToArray();
                }
            }

            public RestSharp.DataFormat DataFormat
            {
                get { return RestSharp.DataFormat.Json; }
            }

            #endregion

            #region Methods

            public T Deserialize<T>(RestSharp.IRestResponse response)
            {
                // Uses Newtonsoft's default settings on the raw response text; API only returns
                // this data when the status is 200 OK and the result is not null.
                return JsonConvert.DeserializeObject<T>(response.Content);
            }

            public string Serialize(RestSharp.Parameter parameter)
            {
                // Reference loops in the object graph are skipped instead of making Newtonsoft
                // throw; the output is not indented.
                return JsonConvert.SerializeObject(parameter.Value, Formatting.None,
                    new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    });
            }

            public string Serialize(object obj)
            {
                return JsonConvert.SerializeObject(obj, Formatting.None,
                    new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    });
            }

            #endregion
        }

        #endregion
    }
}
