/*
 * Supplies in-memory doubles for the service tests' schedulers and executors. Each one records its
 * calls in public lists or fields that the tests assert on, and a few flags turn a call into a
 * failure. FreePort gives the HTTP and scheduler tests a loopback port number.
 */
using Desk.AutomatischerRechnungslauf.Core.Logging;
using Desk.AutomatischerRechnungslauf.Core.Mail;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Printing;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;

namespace Rechnungslauf.Tests
{
    /// <summary>
    /// Connector double: no ERP and no database (a connection without a connection string, so each query fails
    /// at once). TransformBeleg records its call and hands out a new BelID.
    /// </summary>
    class Rechnungslauf_Connector : ISageConnector
    {
        public List<(int belId, string kennzeichen, DateTime datum)> Transformed = new List<(int, string, DateTime)>();
        /// <summary>
        /// Set to false to make TransformBeleg report an error and hand out no new BelID.
        /// </summary>
        public bool TransformResult = true;

        public SqlConnection GetSqlConnection() => new SqlConnection();
        public short MandantId => 1;
        public string Benutzername => "test";
        public string DatasetName => "DB;1";
        public string SageVersion => "9.0";
        public bool Login(string database, short mandantId, string user, string password, out string error, bool useThirdParty = true) { error = null; return true; }
        public void Logout() { }
        public List<SageLoginDatabase> GetLoginDatabases() => new List<SageLoginDatabase>();

        public bool TransformBeleg(int belId, string belegkennzeichen, DateTime belegdatum, out string error, out int newBelId)
        {
            Transformed.Add((belId, belegkennzeichen, belegdatum));
            error = TransformResult ? null : "Beleg gesperrt";
            // Adding 1000 keeps the new ID distinct from the source and easy to check: 42 becomes
            // 1042. On failure the ID is 0.
            newBelId = TransformResult ? belId + 1000 : 0;
            return TransformResult;
        }
    }

    class Rechnungslauf_Log : ILog
    {
        /// <summary>
        /// Each entry carries a level prefix such as "INFO " or "ERROR " that the tests match with
        /// StartsWith. Every write locks the list, so concurrent callers add whole entries one at a
        /// time.
        /// </summary>
        public List<string> Lines = new List<string>();
        public void Info(string message) { lock (Lines) Lines.Add("INFO " + message); }
        public void Warning(string message) { lock (Lines) Lines.Add("WARN " + message); }
        public void Debug(string message) { lock (Lines) Lines.Add("DEBUG " + message); }
        public void Error(string message) { lock (Lines) Lines.Add("ERROR " + message); }
        public void Error(Exception exception) { lock (Lines) Lines.Add("ERROR " + exception.Message); }
    }

    class Rechnungslauf_Mail : IMail
    {
        public MailSettings Settings;
        public List<(List<string> to, string subject, string attachment)> Sent = new List<(List<string>, string, string)>();
        /// <summary>
        /// When set, SendMail throws before recording, so Sent gets no entry for that call.
        /// </summary>
        public bool Fail;
        public void Init(MailSettings mailSettings) => Settings = mailSettings;
        public void SendMail(List<string> receipients, List<string> ccs, List<string> bccs, string subject, string body, string attachmentFilepath)
        {
            if (Fail) throw new Exception("SMTP nicht erreichbar");
            Sent.Add((receipients, subject, attachmentFilepath));
        }
    }

    class Rechnungslauf_Print : IPrint
    {
        public List<(string path, string printer)> Printed = new List<(string, string)>();
        /// <summary>
        /// Records the path with the printer name, which is null when none was given, and always
        /// reports success.
        /// </summary>
        public bool PrintPdf(string path, string printer = null) { Printed.Add((path, printer)); return true; }
    }

    static class Rechnungslauf_Net
    {
        /// <summary>
        /// Binds port 0 to let the system choose, reads the assigned number, and releases the port
        /// again before returning it.
        /// </summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
