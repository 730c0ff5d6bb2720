/*
 * Prints documents to PDF through a SageReportClient built in the constructor against the server's
 * SData HTTPS endpoint. For a whole document, Print looks up the default report names of the
 * document's print process, choosing sales or purchase tables by entry type. It exports each
 * report into a fresh temp directory and returns a map from caption to file path. A second Print
 * overload exports one named report to a given path. Messages raised by the report client are
 * forwarded to this provider's log with a source prefix.
 */
using Desk.Essentials;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Login;
using Desk.SageReportClient;
using Sagede.Core;
using Sagede.Core.Tools;
using Sagede.OfficeLine.Data;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Shared.ServerConfiguration;
using System;
using System.Collections.Generic;
using System.IO;
using Desk.SageReportClient.Models;

namespace Desk.SageConnect.Functions.Provider
{
    public class DruckProvider : FrameworkProvider
    {
        #region Properties

        /// <summary>
        /// Created in each constructor and used by both Print overloads; its Log event is wired to
        /// _reportClient_Log.
        /// </summary>
        private SageReportClient.SageReportClient _reportClient;

        #endregion Properties

        public static DruckProvider Create(IFramework framework, ILogProvider log)
        {
            return new DruckProvider(framework, log);
        }

        public DruckProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {
            // This constructor reads user and password from stored LoginSettings, while the
            // overload below takes them from the caller; both bind the client to the current
            // tenant's DatasetName.
            var endpoint = ServerConfigurationProxy.GetSDataHttpsEndpoint().Address;

            var login = LoginSettings.Load();
            var password = login.Password;
            var user = login.User;

            _reportClient = new SageReportClient.SageReportClient(user, password, Mandant.DatasetName, 1, 10, endpoint);
            _reportClient.Log += _reportClient_Log;
        }
        public DruckProvider(IFramework framework, ILogProvider log, string user, string password) : base(framework, log)
        {
            var endpoint = ServerConfigurationProxy.GetSDataHttpsEndpoint().Address;

            _reportClient = new SageReportClient.SageReportClient(user, password, Mandant.DatasetName, 1, 10, endpoint);
            _reportClient.Log += _reportClient_Log;
        }
        /// <summary>
        /// Maps each report-client log type to the matching log level; any other type falls through
        /// the switch and is dropped.
        /// </summary>
        private void _reportClient_Log(object sender, LogEvent e)
        {
            switch (e.Type)
            {
               case LogType.Debug:
                    Log.Debug("[Desk.SageReportClient.SageReportClient]: " + e.Message);
                    break;
                case LogType.Info:
                    Log.Info("[Desk.SageReportClient.SageReportClient]: " + e.Message);
                    break;
                case LogType.Warning:
                    Log.Warning("[Desk.SageReportClient.SageReportClient]: " + e.Message);
                    break;
                case LogType.Error:
                    Log.Error("[Desk.SageReportClient.SageReportClient]: " + e.Message);
                    break;
            }
        }

        private Mandant Mandant
        {
            get
            {
                return Framework.Mandant;
            }
        }

        /// <summary>
        /// Returns null instead of throwing if anything fails, including the report lookup or temp
        /// directory creation. A report that fails to export is logged and left out of the
        /// dictionary, so a partial result is possible.
        /// </summary>
        public Dictionary<string, string> Print(IDocumentBaseData documentData)
        {
            try
            {
                var files = new Dictionary<string, string>();

                string tempDirectory = CreateTempDirectory();
                // Only 4000 is kept; every other entry type is printed as 4100.
                var erfassungstyp = (int)(documentData.EntryType == EntryType.Verkauf ? EntryType.Verkauf : EntryType.Einkauf);
                // Report names come from the document's default print process, in print index
                // order.
                var reports = ReportDataByBelID((int)documentData.DocumentId, documentData.EntryType);
                foreach (var report in reports)
                {
                    // For 'ABCDEInvoice.rpt' the dot is at 12, so Substring(5, 7) gives 'Invoice'.
                    // Names with no dot, or with the dot at index 5 or earlier, are used whole.
                    var shortname = (report.IndexOf('.') - 5) > 0 ? report.Substring(5,report.IndexOf('.') - 5) : report;

                    // The key is the document text plus the short name, so two reports with the
                    // same short name keep only the first; the second is logged as a warning.
                    if (!files.ContainsKey(documentData.DocumentText + " " + shortname))
                    {
                        // CreateTempFilename returns only a bare name, so the PDF lands in this
                        // call's own temp directory with .PDF appended.
                        string file = Path.Combine(tempDirectory, CreateTempFilename()) + ".PDF";
                        Log.Debug("Export pdf to " + file);

                        // Language is fixed at D and the caption is empty for whole-document
                        // printing.
                        if (_reportClient.PrintAndSaveAs((int)documentData.DocumentId, report, file, erfassungstyp, "D", ""))
                        {
                            Log.Debug(file + " successfully created!");
                            files.Add(documentData.DocumentText + " " + shortname, file);
                        }
                        else
                        {
                            Log.Error(string.Format("Failed to export document (DocumentId: {0})", documentData.DocumentId));
                        }
                    }
                    else
                    {
                        Log.Warning("Bericht: "+ report + " bereits im Druck enthalten.");
                    }
                    
                }

                return files;
            }
            catch (Exception e)
            {
                Log.Error(e);
                return null;
            }
        }
        /// <summary>
        /// Exports one report to filePath and returns filePath on success. On failure or an
        /// exception it returns an empty string, not null. The entry type is passed as its integer
        /// value, unlike the document overload, which narrows it to sales or purchase.
        /// </summary>
        public string Print(EntryType entryType, int belId, string report, string filePath,string language = "D", string caption = "")
        {
            string file = string.Empty;

            try
            {
                Log.Debug("Export pdf to " + filePath);

                if (_reportClient.PrintAndSaveAs(belId, report, filePath, ConversionHelper.ToInt32(entryType), language, caption))
                {
                    Log.Debug(filePath + " successfully created!");
                    file = filePath;
                }
                else
                {
                    Log.Error("Failed to export report: " + report);
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return file;
        }

        /// <summary>
        /// Sales documents go to the query with print process type 4000; every other entry type
        /// goes to the purchase query.
        /// </summary>
        private List<string> ReportDataByBelID(int belId, EntryType erfassungsTyp)
        {
            switch (erfassungsTyp)
            {
                case EntryType.Verkauf:
                    return ReportDataByBelIDVK(belId);
                default:
                    return ReportDataByBelIDEK(belId);
            }
        }
        private List<string> ReportDataByBelIDVK(int belId)
        {
            // Takes the document type code of the first matching sales document for this tenant,
            // then lists the report names of the default print process (IstStandard = -1) for that
            // code. If no document matches, the subquery yields NULL, so the comparison matches no
            // rows.
            return Framework.UIConnection.GetSimpleList<string>(
                $@"SELECT DB.BerichtName
        FROM KHKDruckprozesse2 D
        INNER JOIN KHKDruckprozesseBelegarten2 B
        ON D.[TAN] = B.DruckprozessTAN
        INNER JOIN KHKDruckprozesseDruckbelege2 DB
        ON DB.DruckprozessTAN = B.DruckprozessTAN
        WHERE B.IstStandard = -1 AND D.Typ = 4000 AND 
        Belegkennzeichen = 
          (SELECT TOP 1 Belegkennzeichen FROM KHKVKBelege WHERE BelID = { belId } AND Mandant = { Mandant.Id })
        ORDER BY B.Belegkennzeichen, DB.Druckindex");
        }
        private List<string> ReportDataByBelIDEK(int belId)
        {
            // Same query as the sales variant, but it reads KHKEKBelege and print process type
            // 4100.
            return Framework.UIConnection.GetSimpleList<string>(
                $@"SELECT DB.BerichtName
        FROM KHKDruckprozesse2 D
        INNER JOIN KHKDruckprozesseBelegarten2 B
        ON D.[TAN] = B.DruckprozessTAN
        INNER JOIN KHKDruckprozesseDruckbelege2 DB
        ON DB.DruckprozessTAN = B.DruckprozessTAN
        WHERE B.IstStandard = -1 AND D.Typ = 4100 AND 
        Belegkennzeichen = 
          (SELECT TOP 1 Belegkennzeichen FROM KHKEKBelege WHERE BelID = { belId } AND Mandant = { Mandant.Id })
        ORDER BY B.Belegkennzeichen, DB.Druckindex");
        }

        /// <summary>
        /// Combines the system temp path with a random name; a folder that already has that name is
        /// deleted before being created again.
        /// </summary>
        private string CreateTempDirectory()
        {
            Log.Debug("Create temp directory");
            var tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (Directory.Exists(tempDirectory))
            {
                Directory.Delete(tempDirectory);
            }
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        private string CreateTempFilename()
        {
            // GetTempFileName creates an empty file to reserve a unique name. That file is
            // deleted, and only the bare name is returned for reuse in another directory.
            var tempFile = Path.GetTempFileName();

            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }

            return Path.GetFileName(tempFile);
        }
    }
}
