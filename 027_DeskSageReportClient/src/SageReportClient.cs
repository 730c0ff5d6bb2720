/*
 * Prints a document report through a Sage 300 application server's REST interface and returns or
 * saves the resulting PDF bytes. Print posts a report request, reads the Location header of the
 * reply to find a status URL, and polls that URL until the reported progress reaches 100. It then
 * downloads from the Location header of the last poll reply. PostObject and GetObject share one
 * HttpClient whose default headers Print rebuilds before each run. The server base URL is given to
 * the constructor or, when omitted, read from the local machine's registry.
 */
using Desk.SageReportClient.Models;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace Desk.SageReportClient
{
    public class SageReportClient
    {
        #region Events

        /// <summary>
        /// Receives every request URL, status code and raw response body, plus debug values, so
        /// handlers see the whole exchange, including failures that PostObject and GetObject
        /// swallow.
        /// </summary>
        public event EventHandler<LogEvent> Log;

        #endregion

        #region Member

        /// <summary>
        /// One client per instance is used for the report post, every status poll and the final
        /// download, so they all carry the headers set in SetHttpClientHeaders.
        /// </summary>
        readonly HttpClient client = new HttpClient();

        readonly string _userName;
        readonly string _password;
        readonly string _dataSet;
        /// <summary>
        /// Upper bound on status re-polls after the first poll in Print; the loop throws once this
        /// many re-polls have not reached 100 percent.
        /// </summary>
        readonly int attempts;
        /// <summary>
        /// Pause between status polls, converted to milliseconds for Thread.Sleep.
        /// </summary>
        readonly int requestDelaySeconds;

        public string ApplicationServerEndpoint { get; set; }

        #endregion

        #region Helpers

        /// <summary>
        /// Builds the request body by string concatenation, with single-quoted string values and
        /// unquoted numbers, e.g. report "R", caption "", id 5 gives fields report 'R', caption '',
        /// language 'D', identifier 5, erfassungsart 4000.
        /// </summary>
        private string BuildReportRequest(string report, string caption, int id, int erfassungsart = 4000, string language = "D")
        {
            return @"{ report: '" + report
                + "', caption: '" + caption
                + "', language: '" + language
                + "',identifier:  " + id.ToString()
                + ", erfassungsart: " + erfassungsart.ToString()
                + "  } ";
        }

        #endregion

        #region Ctor

        /// <summary>
        /// The base URL is always completed with "/contexts/" plus the data set, e.g. endpoint "X"
        /// and data set "Prod;1" give "X/contexts/Prod;1". A null or empty endpoint switches to the
        /// registry lookup, which may throw or return null.
        /// </summary>
        public SageReportClient(string user, string password, string dataSet, int requestDelaySeconds = 1, int maxAttempts = 10, string applicationServerEndpoint = null)
        {
            _dataSet = dataSet;
            _userName = user;
            _password = password;

            attempts = maxAttempts;
            this.requestDelaySeconds = requestDelaySeconds;

            if (string.IsNullOrEmpty(applicationServerEndpoint))
                ApplicationServerEndpoint = GetEndPoint();
            else
                ApplicationServerEndpoint = applicationServerEndpoint + "/contexts/" + _dataSet;

        }

        /// <summary>
        /// Data set given by database and mandant, as "database;mandant".
        /// </summary>
        public SageReportClient(string user, string password, string database, short mandantId, int requestDelaySeconds, int maxAttempts, string applicationServerEndpoint)
            : this(user, password, $"{database};{mandantId}", requestDelaySeconds, maxAttempts, applicationServerEndpoint)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Joins user and password with a semicolon, not a colon, and Base64-encodes them, e.g. "a"
        /// and "b" become "a;b" and then "Basic YTti".
        /// </summary>
        private string BuildAHeaderKey(string userName, string password)
        {
            var combCredentials = userName + ";" + password;
            var bytes = System.Text.Encoding.Default.GetBytes(combCredentials);
            var base64Coded = Convert.ToBase64String(bytes);
            return "Basic " + base64Coded;
        }

        private void SetHttpClientHeaders(HttpClient client)
        {
            if (client == null)
            {
                throw new ArgumentNullException("cClient");
            }

            // Clearing first makes the method repeatable, because Add on a header name that
            // already exists would append a second value instead of replacing it.
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("X-SAGE-Credential", BuildAHeaderKey(_userName, _password));
            client.DefaultRequestHeaders.Add("X-SAGE-ConnectionId", "{058B5CF4-711D-11D4-8496-0050DA64BF8F}");
            client.DefaultRequestHeaders.Add("UserAgent", "WEBAPI/1.0");
            client.DefaultRequestHeaders.Add("X-SAGE-CredentialType", "Basic");
            client.DefaultRequestHeaders.Add("X-Correlation-ID", "DBID:0000000000000000");
            client.DefaultRequestHeaders.Add("CharSet", "UTF-8");
        }

        /// <summary>
        /// Returns null and sets response to null on any failure, whether network error,
        /// non-success status or deserialization error. Callers must therefore check the result
        /// before using response.
        /// </summary>
        private T PostObject<T>(string url, string requestJson, out HttpResponseMessage response) where T : class
        {
            try
            {
                var jSonContent = new StringContent(requestJson, Encoding.UTF8, "application/json");
                var httpResponse = client.PostAsync(url, jSonContent).GetAwaiter().GetResult();
                // Assigned before the status check so a successful call hands back the reply
                // headers; the catch below overwrites it with null when anything fails later.
                response = httpResponse;

                var jsonResponse = httpResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                Log?.Invoke(this, new LogEvent(httpResponse.IsSuccessStatusCode ? LogType.INFO : LogType.ERROR,
                    $"SageReportClient.PostObject\r\nStatsus: {(int)httpResponse.StatusCode} {httpResponse.StatusCode}\r\nRequest: {url}\r\nResult: {jsonResponse}"));
                httpResponse.EnsureSuccessStatusCode();
                // Escaped slashes in the JSON are turned into plain slashes before deserializing.
                return new JavaScriptSerializer().Deserialize<T>(jsonResponse.Replace("\\/", "/"));
            }
            catch (Exception ex)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"SageReportClient.PostObject\r\nError: {ex}"));
                response = null;
                return default(T);
            }
        }
        /// <summary>
        /// Same contract as PostObject, but response is only assigned after a successful status and
        /// deserialization. A null result without an exception is logged as a warning and still
        /// returned with the response set.
        /// </summary>
        private T GetObject<T>(string url, out HttpResponseMessage response) where T : class
        {
            try
            {
                var httpResponse = client.GetAsync(url).GetAwaiter().GetResult();
                var jsonResponse = httpResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                Log?.Invoke(this, new LogEvent(httpResponse.IsSuccessStatusCode ? LogType.INFO : LogType.ERROR,
                    $"SageReportClient.GetObject\r\nStatus: {(int)httpResponse.StatusCode} {httpResponse.StatusCode}\r\nRequest: {url}\r\nResult: {jsonResponse}"));
                httpResponse.EnsureSuccessStatusCode();
                var tmp = new JavaScriptSerializer().Deserialize<T>(jsonResponse.Replace("\\/", "/"));
                if (tmp == null)
                {
                    Log?.Invoke(this, new LogEvent(LogType.WARN, $"SageReportClient.GetObject\r\nResult was null"));
                }
                Log?.Invoke(this, new LogEvent(LogType.INFO, $"SageReportClient.GetObject\r\nResult: {tmp}"));
                response = httpResponse;
                return tmp;
            }
            catch (Exception ex)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"SageReportClient.GetObject\r\nError: {ex}"));
                response = null;
                return default(T);
            }
        }

        /// <summary>
        /// Throws instead of returning false when Print yields no bytes. The returned flag only
        /// reports whether the file exists after writing.
        /// </summary>
        public bool PrintAndSaveAs(int belId, string report, string targetFilepath, int erfassungsart = 4000, string language = "D", string caption = "")
        {
            var data = this.Print(belId, report, erfassungsart, language, caption);
            if (data == null || data.Length == 0)
                throw new Exception("Printed data was empty.");
            var realTargetFilePath = targetFilepath;
            // Appends ".pdf" unless the extension is already PDF in any case: "a.pdf" and "a.PDF"
            // stay, "a" becomes "a.pdf", and "a.txt" becomes "a.txt.pdf".
            if (Path.GetExtension(targetFilepath).ToUpper() != ".PDF")
                realTargetFilePath = targetFilepath + ".pdf";

            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"file path is: {realTargetFilePath}"));
            // Overwrites any existing file at that path.
            File.WriteAllBytes(realTargetFilePath, data);

            return File.Exists(realTargetFilePath);

        }

        public byte[] Print(int belId, string report, int erfassungsart = 4000, string language = "D", string caption = "")
        {
            // The password is not checked here, and an endpoint the registry lookup left null
            // fails at this point.
            if (string.IsNullOrEmpty(_dataSet) || string.IsNullOrEmpty(_userName) || string.IsNullOrEmpty(ApplicationServerEndpoint))
                throw new Exception("_dataSet || _userName || ApplicationServerEndpoint was empty. (it is not set in the constructor or in the implementation).");

            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient._dataSet     = {_dataSet}"));
            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient._userName    = {_userName}"));
            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient.ApplicationServerEndpoint = {ApplicationServerEndpoint}"));
            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient.report      = {report}"));
            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient.erfassungsart = {erfassungsart}"));
            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient.attempts    = {attempts}"));
            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient.requestDelaySeconds = {requestDelaySeconds}"));

            // The client belongs to this instance, and its default headers are rebuilt on every Print.
            // Clearing them first keeps repeated calls from adding the same header values again.
            SetHttpClientHeaders(client);

            // The decimal separator comes from the calling thread's current culture, e.g. ","
            // under de-DE and "." under en-US.
            var reqUrl = $"{ApplicationServerEndpoint}/reports?reportLanguage={language}&decimalSeparator={System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator}";

            var request = BuildReportRequest(report, caption, belId, erfassungsart, language);

            HttpResponseMessage response;
            var initialResult = PostObject<PrintProgress>(reqUrl, request, out response);
            if (initialResult == null)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"SageReportClient: Failed on GetObject<PrintProgress>"));
                // When PostObject failed with an exception, response is null and the status in the
                // message is empty.
                throw new Exception($"HTTP-Status-Code: {response?.StatusCode}");
            }

            var headers = response.Headers;

            // The Location header of the post reply is the only link to the status resource.
            // Without it the report cannot be tracked.
            if (headers?.ToList()?.Any(kv => kv.Key == "Location") == false)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"SageReportClient: No 'Location' HEADER"));
                throw new Exception("No Location HTTP header");
            }

            // Takes the first value of the first header named exactly "Location".
            string statusEndpoint = response.Headers.ToList().FirstOrDefault(kv => kv.Key == "Location").Value?.FirstOrDefault();

            Log?.Invoke(this, new LogEvent(LogType.INFO, $"SageReportClient: statusEndpoint: {statusEndpoint}"));

            // The first poll happens without a delay. Its reply is kept in responseTrack because
            // the download link is read from the last poll's headers.
            var trackedResult = GetObject<PrintProgress>(statusEndpoint, out var responseTrack);
            if (trackedResult == null)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"SageReportClient: trackedResult == null"));
                throw new Exception($"trackedResult == null");
            }

            if (trackedResult.Tracking == null)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"SageReportClient: trackedResult.Tracking ??? NULL"));
                throw new Exception($"trackedResult.Tracking ??? NULL");
            }
            Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient: {trackedResult}"));

            int count;

            // Each pass sleeps, then polls again until progress is no longer below 100. With 10
            // attempts and a 1-second delay, the eleventh pass throws after about 10 seconds of
            // sleeping. With zero attempts it throws on the first pass if the first poll was not
            // finished.
            for (count = 0; trackedResult?.Tracking?.Progress < 100; count++)
            {
                if (count >= attempts)
                {
                    Log?.Invoke(this, new LogEvent(LogType.INFO, $"SageReportClient.Print: maximum attempts reached after {count} tries"));
                    throw new Exception($"Report was not ready after {count} attempts.");
                }

                Log?.Invoke(this, new LogEvent(LogType.INFO, $"SageReportClient.Print: trackedResult.Tracking.Progress::: {trackedResult?.Tracking?.Progress}"));

                Log?.Invoke(this, new LogEvent(LogType.INFO, $"SageReportClient.Print: sleeping for :::{requestDelaySeconds}:::"));
                Thread.Sleep(requestDelaySeconds * 1000);


                // Overwrites both the result and responseTrack, so after the loop they belong to
                // the poll that reported completion.
                trackedResult = GetObject<PrintProgress>(statusEndpoint, out responseTrack);
                Log?.Invoke(this, new LogEvent(LogType.DEBUG, $"SageReportClient: {trackedResult}"));
                if (trackedResult == null)
                {
                    Log?.Invoke(this, new LogEvent(LogType.ERROR, $"trackedResult == null. Stopping retries."));
                    throw new Exception($"trackedResult == null. Stopping retries.");
                }

                if (trackedResult.Tracking == null)
                {
                    Log?.Invoke(this, new LogEvent(LogType.ERROR, $"trackedResult.Tracking ??? null"));
                    throw new Exception($"trackedResult.Tracking ??? NULL. Stopping retries.");
                }
            }

            // The finished status reply points to the document through its own Location header,
            // separate from the status URL.
            var loopHeaders = responseTrack.Headers;

            if (loopHeaders?.ToList()?.Any(kv => kv.Key == "Location") == false)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"No 'Location' HEADER"));
                throw new Exception("No Location HTTP header");
            }

            try
            {
                string downloadEndpoint = responseTrack.Headers.ToList().FirstOrDefault(kv => kv.Key == "Location").Value?.FirstOrDefault();

                Log?.Invoke(this, new LogEvent(LogType.INFO, $"SageReportClient: downloadEndpoint: {downloadEndpoint}"));

                // The download is read as raw bytes, not deserialized. A non-success status
                // throws, is logged and is rethrown to the caller.
                var responsePrint = client.GetAsync(downloadEndpoint).GetAwaiter().GetResult();
                Log?.Invoke(this, new LogEvent(LogType.INFO, $"SageReportClient: {responsePrint?.StatusCode}"));

                responsePrint.EnsureSuccessStatusCode();

                return responsePrint.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
            catch (Exception exp)
            {
                Log?.Invoke(this, new LogEvent(LogType.ERROR, $"SageReportClient: {exp}"));
                throw;
            }
        }

        /// <summary>
        /// Finds the application server URL for this machine: the product version picks the
        /// registry branch, the machine name picks the subkey, and the Url value of Instance100
        /// gets "/contexts/" plus the data set appended. Returns null when that key is absent.
        /// </summary>
        private string GetEndPoint()
        {
            try
            {
                string reg;
                string machineName;

                machineName = System.Environment.MachineName;
                string productVersion = GetsageProductVersion();

                reg = @"SOFTWARE\Sage\Sage300Application\" + productVersion + @"\SageVp\MachineID\" + machineName + @"\Instance100";

                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(reg))
                {
                    if (rk != null)
                    {
                        var key = rk.GetValue("Url") as string;
                        var dataPath = key + "/contexts/" + _dataSet;
                        return dataPath;
                    }
                }

                return null;
            }
            catch
            {
                // Every exception from the version lookup or registry access is replaced by this
                // single message, and the inner details are dropped.
                throw new Exception("Requested application server was not found.");
            }
        }

        /// <summary>
        /// Throws when the Sage300Application key is missing or none of its subkeys match the
        /// pattern.
        /// </summary>
        static string GetsageProductVersion()
        {
            var baseKey = "SOFTWARE\\Sage\\Sage300Application";
            using (RegistryKey basekey = Registry.LocalMachine.OpenSubKey(baseKey))
            {
                if (basekey != null)
                {
                    var subKeyNames = basekey.GetSubKeyNames();
                    var list = subKeyNames.Where(subKey => Regex.IsMatch(subKey, @"^(4\.[^7-9][0-9]\.[^0-3][0-9]\.[^0-6][0-9])$")).ToList();

                    if (list.Count > 0)
                    {
                        // Because every part has a fixed width of two characters, the string sort
                        // ranks the names in version order, so the last one is the highest
                        // version.
                        list.Sort();
                        return list.Last();
                    }
                }
            }
            throw new Exception("Current Sage 300 proruct version could not be determined");
        }

        #endregion
    }
}
