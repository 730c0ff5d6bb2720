/*
 * Supplies the shared pieces of the window tests: a connector that never reaches a database,
 * providers that serve lists held in memory, a watcher that answers message boxes, and reflection
 * helpers to reach a form's private controls and handlers. The providers pass the connector to
 * their base constructors but override GetAll, and in one case Delete, to work on their own lists.
 * A test wires them into the application context before building a window.
 */
using Desk.AutomatischerRechnungslauf.Core.Database;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Rechnungslauf.Tests
{
    /// <summary>The window tests share the application context and the display; they run one after another.</summary>
    [CollectionDefinition("Ui", DisableParallelization = true)]
    public class Ui_Collection { }

    /// <summary>Connector double: Login answers as set; every database access is counted and refused.</summary>
    class Ui_Connector : ISageConnector
    {
        /// <summary>
        /// When set, Login fails with this text as its error and records nothing.
        /// </summary>
        public string LoginError;
        public (string database, short mandant, string user, string password) LoggedIn;
        /// <summary>
        /// Counts GetSqlConnection calls, each of which throws, so a test can tell whether the code
        /// tried to reach the database.
        /// </summary>
        public int ConnectionRequests;
        private short _mandantId;

        public SqlConnection GetSqlConnection() { ConnectionRequests++; throw new InvalidOperationException("keine Datenbank"); }
        public short MandantId => _mandantId;
        public string Benutzername => LoggedIn.user;
        public string DatasetName => LoggedIn.database;
        public string SageVersion => "9.0";
        public bool Login(string database, short mandantId, string user, string password, out string error, bool useThirdParty = true)
        {
            error = LoginError;
            if (LoginError != null) return false;
            // A successful login stores all four values, which Benutzername, DatasetName and
            // MandantId report afterwards.
            LoggedIn = (database, mandantId, user, password);
            _mandantId = mandantId;
            return true;
        }
        public void Logout() { }
        public List<SageLoginDatabase> GetLoginDatabases() => new List<SageLoginDatabase>();
        public bool TransformBeleg(int belId, string belegkennzeichen, DateTime belegdatum, out string error, out int newBelId) { error = null; newBelId = 0; return false; }
    }

    class Ui_PrintProcessProvider : PrintProcessProvider
    {
        public readonly List<PrintProcess> Rows;
        public readonly List<PrintProcess> Deleted = new List<PrintProcess>();
        public Ui_PrintProcessProvider(ISageConnector connector, params PrintProcess[] rows) : base(connector) { Rows = rows.ToList(); }
        /// <summary>
        /// A copy is returned, so a caller changing the list does not change Rows.
        /// </summary>
        public override List<PrintProcess> GetAll() => Rows.ToList();
        /// <summary>
        /// Deleted keeps every call in order, and the row leaves Rows, so a later GetAll no longer
        /// lists it.
        /// </summary>
        public override void Delete(PrintProcess data) { Deleted.Add(data); Rows.Remove(data); }
    }

    class Ui_InvoiceProcessProvider : InvoiceProcessProvider
    {
        private readonly List<InvoiceProcess> _rows;
        public Ui_InvoiceProcessProvider(ISageConnector connector, params InvoiceProcess[] rows) : base(connector) { _rows = rows.ToList(); }
        public override List<InvoiceProcess> GetAll() => _rows.ToList();
    }

    class Ui_TaskProvider : InvoiceCreationTaskProvider
    {
        private readonly List<InvoiceCreationTask> _rows;
        public Ui_TaskProvider(ISageConnector connector, params InvoiceCreationTask[] rows) : base(connector) { _rows = rows.ToList(); }
        public override List<InvoiceCreationTask> GetAll() => _rows.ToList();
    }

    /// <summary>Answers every message box that opens while it lives and keeps the messages.</summary>
    class Ui_MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks through the message loop, which a modal message box keeps
        /// running, so ticks arrive while the box waits for an answer.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };

        public Ui_MessageBoxes(DialogResult answer)
        {
            _timer.Tick += (s, e) =>
            {
                // Only boxes still without a result are taken, so a box already answered but not
                // yet closed is not recorded twice.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                {
                    // The message text is read from the box's private msgbox_text field; if that
                    // field is absent, the window caption is kept instead.
                    Texts.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text);
                    // Setting a result on a modal form closes it and returns that result to the
                    // code that showed it.
                    box.DialogResult = answer;
                }
            };
            _timer.Start();
        }

        /// <summary>
        /// Disposing stops the timer, so boxes shown afterwards are no longer answered.
        /// </summary>
        public void Dispose() => _timer.Dispose();
    }

    static class Ui
    {
        /// <summary>
        /// Reads a private instance field by name; a misspelled name makes GetField return null and
        /// the call throw a NullReferenceException.
        /// </summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>Calls a private handler of a window as its event would.</summary>
        public static void Call(object owner, string method, params object[] args)
        {
            try
            {
                owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack trace, so an assertion sees
                // the real error instead of the reflection wrapper.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
