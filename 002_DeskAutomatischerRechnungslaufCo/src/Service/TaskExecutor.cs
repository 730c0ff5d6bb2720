/*
 * Runs one invoice task. Execute loads the task, keeps only its active invoice processes and
 * fetches their delivery notes, then hands each note to ExecuteDocument. ExecuteDocument converts
 * the note in Sage into the follow-up document. If the assigned active print process asks for it,
 * it renders a PDF and then copies, mails and/or prints that file. Every outcome passes through
 * WriteLog, which writes both to ILog and to the process log under one group id per executor. The
 * group id and the export folder are fixed in the constructor, so each run needs a fresh executor.
 */
using Desk.AutomatischerRechnungslauf.Core.Database;
using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Logging;
using Desk.AutomatischerRechnungslauf.Core.Mail;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Models.Enums;
using Desk.AutomatischerRechnungslauf.Core.Printing;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Desk.AutomatischerRechnungslauf.Core.Service
{
    /// <summary>
    /// Der Rechnungslauf eines Tasks: Lieferscheine der Rechnungsprozesse holen, in den Folgebeleg wandeln,
    /// als PDF drucken lassen und je nach Druckprozess drucken, mailen und ablegen. Jeder Schritt wird
    /// protokolliert (Log und Prozessprotokoll).
    /// </summary>
    public class TaskExecutor : IDisposable
    {
        #region Private

        private readonly ILog _log;
        private readonly ISageConnector _sageConnector;
        private readonly SageReportClient.SageReportClient _sageReportClient;
        private readonly PrintProcessProvider _printProcessProvider;
        private readonly IMail _mailSender;
        private readonly ServiceSettings _serviceSettings;
        private readonly IPrint _printer;
        private readonly ProcessLogProvider _processLog;

        /// <summary>
        /// Kennung dieses Laufs; gruppiert die Einträge im Prozessprotokoll.
        /// </summary>
        private readonly int _groupId;

        /// <summary>
        /// PDF-Ordner dieses Laufs; die Systemprüfung löscht ihn nach 12 Stunden.
        /// </summary>
        private readonly string _exportFolder;

        /// <summary>
        /// Set only after Init has succeeded, so Init runs at most once per executor. If the
        /// settings are invalid or Init throws, the next document tries again.
        /// </summary>
        private bool _mailInitialized;

        #endregion

        /// <summary>
        /// log, sageConnector and serviceSettings are required. The report client, mail sender and
        /// printer are stored without a check and are reached only on the PDF, mail and print
        /// paths. printProcessProvider is used on every Execute call.
        /// </summary>
        public TaskExecutor(ILog log, ISageConnector sageConnector, SageReportClient.SageReportClient sageReportClient, PrintProcessProvider printProcessProvider, IMail mailSender, ServiceSettings serviceSettings, IPrint printer)
        {
            _log = log ?? throw new ArgumentNullException(nameof(log));
            _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
            _sageReportClient = sageReportClient;
            _printProcessProvider = printProcessProvider;
            _mailSender = mailSender;
            _serviceSettings = serviceSettings ?? throw new ArgumentNullException(nameof(serviceSettings));
            _printer = printer;
            // The process log writes through the same connector as the invoice run itself.
            _processLog = new ProcessLogProvider(sageConnector);

            var now = DateTime.Now;
            // Month, day, hour, minute and second form a number of at most ten digits. For 3 March
            // at 14:05:09 the string is "0303140509", which gives 303140509. The largest value,
            // 1231235959, still fits in an int.
            _groupId = Convert.ToInt32(now.ToString("MMddHHmmss"));
            // The folder name includes milliseconds and sits under the temp path in PDF_Export. It
            // is created only when the first PDF is written.
            _exportFolder = Path.Combine(FolderProvider.GetTempPath(), "PDF_Export", now.ToString("yyyyMMdd_HHmmss_fff"));
        }

        #region Ausführung

        /// <summary>
        /// Führt den Task mit der Id aus.
        /// </summary>
        public void Execute(int taskId)
        {
            // An unknown task id only logs a warning and ends the run. Nothing is written to the
            // process log.
            var task = new InvoiceCreationTaskProvider(_sageConnector).Get(taskId);
            if (task == null)
            {
                _log.Warning($"Task {taskId} wurde nicht gefunden.");
                return;
            }

            // A null process list is treated as empty, so no process matches and the run ends
            // below.
            var processIds = task.InvoiceCreationProcesss ?? new List<int>();
            // Ids in the task that have no active process are skipped silently.
            var processes = new InvoiceProcessProvider(_sageConnector).GetAll().Where(p => p.Active && processIds.Contains(p.Id)).ToList();
            if (!processes.Any())
            {
                _log.Info($"Task {taskId} ({task.Designation}): keine aktiven Rechnungsprozesse.");
                return;
            }

            var printProcesses = _printProcessProvider.GetAll();
            var documents = new DocumentProvider(_sageConnector).GetDeliveryDocuments(processes);
            // This summary entry has no BelID, so the process log stores it with a null Beleg.
            WriteLog(LogEntryType.Info, null, $"Task {taskId} ({task.Designation}): {documents.Count} Lieferschein(e) gefunden.");

            foreach (var document in documents)
            {
                // First throws if a note's InvoiceProcessId is not among the loaded active
                // processes of this task.
                var process = processes.First(p => p.Id == document.InvoiceProcessId);
                // If no active print process has the process's id, null is passed and the note is
                // only converted.
                ExecuteDocument(document, process, printProcesses.FirstOrDefault(p => p.Id == process.PrintProcess && p.Active));
            }

            _log.Info($"Task {taskId} ({task.Designation}) abgeschlossen.");
        }

        /// <summary>
        /// Wandelt einen Lieferschein und verarbeitet den Folgebeleg nach dem Druckprozess.
        /// Gibt false zurück, wenn ein Schritt fehlgeschlagen ist.
        /// </summary>
        internal bool ExecuteDocument(DeliveryDocument document, InvoiceProcess process, PrintProcess printProcess)
        {
            // The date comes from the process setting and is based on today's date at the moment
            // each note is handled.
            var documentDate = GetDocumentDate(process.OverrideDocumentDate, DateTime.Today);
            // On success newBelId holds the BelID of the new document. Every later step works on
            // that id, not on the delivery note's id.
            if (!_sageConnector.TransformBeleg(document.BelID, process.DestinationDocumentType, documentDate, out var error, out var newBelId))
            {
                WriteLog(LogEntryType.Error, document.BelID, $"Lieferschein {document.BelID}: Wandlung in '{process.DestinationDocumentType}' fehlgeschlagen: {error}");
                // A failed conversion is logged under the note's BelID and stops this note before
                // any PDF is made.
                return false;
            }
            WriteLog(LogEntryType.Info, newBelId, $"Lieferschein {document.BelID} in '{process.DestinationDocumentType}' gewandelt (BelID {newBelId}).");

            // A non-blank SaveFileLocal is the target folder for a copy of the PDF.
            var saveLocal = !string.IsNullOrWhiteSpace(printProcess?.SaveFileLocal);
            // Without a print process, or with none of printing, mailing or saving switched on,
            // the conversion alone counts as success.
            if (printProcess == null || !(printProcess.Printing || printProcess.Mailing || saveLocal))
            {
                return true;
            }

            string pdf;
            try
            {
                // Every PDF uses the DefaultReport from the print settings, whatever the process.
                // The file is named after the new BelID.
                FolderProvider.CreateDirecotryIfNotExists(_exportFolder);
                pdf = Path.Combine(_exportFolder, $"{newBelId}.pdf");
                _sageReportClient.PrintAndSaveAs(newBelId, _serviceSettings.PrintSettings.DefaultReport, pdf);
                WriteLog(LogEntryType.Info, newBelId, $"Beleg {newBelId}: PDF erstellt ({pdf}).");
            }
            catch (Exception ex)
            {
                WriteLog(LogEntryType.Error, newBelId, $"Beleg {newBelId}: PDF konnte nicht erstellt werden: {ex.Message}");
                // Without a PDF, copying, mailing and printing are skipped and the note counts as
                // failed.
                return false;
            }

            // Each step is combined with &=. A failed step makes the result false, but the later
            // steps still run.
            var success = true;
            if (saveLocal)
            {
                // The copy overwrites any existing file with the same name in the target folder.
                success &= Step(newBelId, "Ablage", () => File.Copy(pdf, Path.Combine(printProcess.SaveFileLocal, Path.GetFileName(pdf)), true));
            }

            // Mailing=true, PrintFallback=true, Printing=false: if the mail fails, print becomes
            // true and success stays true, so the print step decides the result. With
            // PrintFallback=false, a failed mail makes success false and nothing is printed unless
            // Printing is set.
            var print = printProcess.Printing;
            if (printProcess.Mailing)
            {
                var mailed = Step(newBelId, "E-Mail", () => SendMail(newBelId, pdf, printProcess));
                // Ohne Versand wird ersatzweise gedruckt, wenn der Druckprozess das vorsieht.
                print |= !mailed && printProcess.PrintFallback;
                success &= mailed || printProcess.PrintFallback;
            }

            if (print)
            {
                // The printer name comes from the print process. If it fails, Step logs an error
                // and the note counts as failed.
                success &= Step(newBelId, "Druck", () => _printer.PrintPdf(pdf, printProcess.PrinterName));
            }

            return success;
        }

        /// <summary>
        /// Belegdatum des Folgebelegs nach der Einstellung des Rechnungsprozesses.
        /// </summary>
        internal static DateTime GetDocumentDate(OverrideDocumentDate overrideDocumentDate, DateTime today)
        {
            // For any day in March, firstOfMonth is 1 March. LastDayLastMonth then gives 28 or 29
            // February. LastDayCurrentMonth gives 1 April minus one day, which is 31 March. Every
            // other setting keeps today.
            var firstOfMonth = new DateTime(today.Year, today.Month, 1);
            switch (overrideDocumentDate)
            {
                case OverrideDocumentDate.LastDayLastMonth:
                    return firstOfMonth.AddDays(-1);
                case OverrideDocumentDate.LastDayCurrentMonth:
                    return firstOfMonth.AddMonths(1).AddDays(-1);
                default:
                    return today;
            }
        }

        #endregion

        #region Mail

        private void SendMail(int belId, string pdf, PrintProcess printProcess)
        {
            if (!_mailInitialized)
            {
                // This exception and any later one are caught by Step, so the document is logged
                // as a mail failure.
                if (!_serviceSettings.MailSettings.IsValid()) throw new Exception("Die Mail-Einstellungen sind unvollständig.");
                _mailSender.Init(_serviceSettings.MailSettings);
                _mailInitialized = true;
            }

            // OverrideMailReceiver, if it is not blank, replaces the address looked up for the
            // document. Either text is split on ';' and ',', so "x;y" yields two receivers.
            var receivers = (string.IsNullOrWhiteSpace(printProcess.OverrideMailReceiver) ? GetMailReceiver(belId) : printProcess.OverrideMailReceiver)
                ?.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).ToList();
            // A null or empty address ends the mail step with an error, which the print fallback
            // can then cover.
            if (receivers == null || !receivers.Any()) throw new Exception("Kein E-Mail-Empfänger gefunden.");

            // Subject and body carry the number in the form year-number. CC and BCC are empty
            // lists.
            var number = GetDocumentNumber(belId);
            _mailSender.SendMail(receivers, new List<string>(), new List<string>(), $"Beleg {number}",
                $"<p>Sehr geehrte Damen und Herren,</p><p>anbei erhalten Sie den Beleg {number}.</p>", pdf);
        }

        /// <summary>
        /// E-Mail-Adresse der Belegadresse.
        /// </summary>
        private string GetMailReceiver(int belId)
        {
            // Reads the e-mail of the document's address record from the same Mandant. If no row
            // matches, null is returned.
            var query = @"SELECT [A].[EMail] FROM [KHKVKBelege] [B]
                INNER JOIN [KHKAdressen] [A] ON [A].[Adresse] = [B].[A0AdressNr] AND [A].[Mandant] = [B].[Mandant]
                WHERE [B].[BelID] = @BelId AND [B].[Mandant] = @Mandant";
            return _sageConnector.ExecuteScalar<string>(query, GetDocumentParameter(belId));
        }

        /// <summary>
        /// Belegnummer "Jahr-Nummer"; bei einem Fehler die BelID.
        /// </summary>
        private string GetDocumentNumber(int belId)
        {
            try
            {
                // A missing row yields null, which becomes the BelID. A database error is logged
                // as a warning and also yields the BelID, so mailing does not fail because of the
                // number.
                var query = @"SELECT CONCAT([Belegjahr], '-', [Belegnummer]) FROM [KHKVKBelege] WHERE [BelID] = @BelId AND [Mandant] = @Mandant";
                return _sageConnector.ExecuteScalar<string>(query, GetDocumentParameter(belId)) ?? belId.ToString();
            }
            catch (Exception ex)
            {
                _log.Warning($"Belegnummer zu BelID {belId} nicht lesbar: {ex.Message}");
                return belId.ToString();
            }
        }

        /// <summary>
        /// Both queries filter by BelID and by the connector's MandantId.
        /// </summary>
        private Dictionary<string, object> GetDocumentParameter(int belId)
        {
            return new Dictionary<string, object>
            {
                { "@BelId", belId },
                { "@Mandant", _sageConnector.MandantId }
            };
        }

        #endregion

        #region Protokoll

        /// <summary>
        /// Führt einen Schritt aus und protokolliert Erfolg oder Fehler.
        /// </summary>
        private bool Step(int belId, string name, Action action)
        {
            // Wraps one action so that any exception becomes false plus an error entry. The base
            // exception's message is logged, which shows the innermost cause.
            try
            {
                action();
                WriteLog(LogEntryType.Info, belId, $"Beleg {belId}: {name} erfolgreich.");
                return true;
            }
            catch (Exception ex)
            {
                WriteLog(LogEntryType.Error, belId, $"Beleg {belId}: {name} fehlgeschlagen: {ex.GetBaseException().Message}");
                return false;
            }
        }

        private void WriteLog(LogEntryType type, int? belId, string message)
        {
            // Warning and Error go to their own log levels; every other type, Info included, goes
            // to Info.
            switch (type)
            {
                case LogEntryType.Error: _log.Error(message); break;
                case LogEntryType.Warning: _log.Warning(message); break;
                default: _log.Info(message); break;
            }

            // A failure in the process log only reaches the debug log, so logging never aborts the
            // run.
            try
            {
                _processLog.Write(new LogSource { GroupId = _groupId, BelId = belId, Beleg = belId?.ToString(), Type = type, Message = message });
            }
            catch (Exception ex)
            {
                _log.Debug($"Prozessprotokoll nicht geschrieben: {ex.GetBaseException().Message}");
            }
        }

        #endregion

        public void Dispose()
        {
            // Der Lauf hält keine eigenen Ressourcen; der Connector gehört dem Scheduler.
        }
    }
}
