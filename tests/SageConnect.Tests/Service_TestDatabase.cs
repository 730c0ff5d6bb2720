using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Desk.SageConnect.Core.Contracts;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Shared;

namespace SageConnect.Tests
{
    /// <summary>A framework on Mandant 1 whose connections answer each query with the table the test gives for its SQL.</summary>
    internal class Service_TestFramework : IFramework
    {
        private readonly Func<string, DataTable> _answer;

        public Service_TestFramework(Func<string, DataTable> answer)
        {
            _answer = answer;
            UIConnection = CreateConnection();
            UIConnection.Open();
        }

        public Mandant Mandant { get; } = ApplicationEngine.CreateSession("Test", ApplicationToken.Abf, null, null).CreateMandant(1);
        public short MandantId => 1;
        public string SageCustomerId { get; set; }
        public IDbConnection UIConnection { get; }
        public bool Disposed { get; private set; }
        public IDbConnection CreateConnection() => new Service_TestConnection(_answer);
        public IFramework Clone() => this;
        public void Dispose() => Disposed = true;

        /// <summary>One row of the given columns.</summary>
        public static DataTable Row(params (string Name, object Value)[] columns)
        {
            var table = new DataTable();
            foreach (var column in columns)
                table.Columns.Add(column.Name, column.Value.GetType());
            table.Rows.Add(columns.Select(c => c.Value).ToArray());
            return table;
        }
    }

    internal class Service_TestConnection : IDbConnection
    {
        private readonly Func<string, DataTable> _answer;
        public Service_TestConnection(Func<string, DataTable> answer) => _answer = answer;
        public string ConnectionString { get; set; }
        public int ConnectionTimeout => 0;
        public string Database => "Test";
        public ConnectionState State { get; private set; }
        public IDbTransaction BeginTransaction() => throw new NotSupportedException();
        public IDbTransaction BeginTransaction(IsolationLevel il) => throw new NotSupportedException();
        public void ChangeDatabase(string databaseName) { }
        public void Close() => State = ConnectionState.Closed;
        public void Open() => State = ConnectionState.Open;
        public void Dispose() => Close();
        public IDbCommand CreateCommand() => new Service_TestCommand(this, _answer);
    }

    /// <summary>Reads give the answer's table (none: no rows), scalars its first cell, other commands change one row.</summary>
    internal class Service_TestCommand : IDbCommand
    {
        private readonly Func<string, DataTable> _answer;
        private readonly SqlCommand _parameters = new SqlCommand();
        public Service_TestCommand(IDbConnection connection, Func<string, DataTable> answer) { Connection = connection; _answer = answer; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDbConnection Connection { get; set; }
        public IDataParameterCollection Parameters => _parameters.Parameters;
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }
        public void Cancel() { }
        public IDbDataParameter CreateParameter() => new SqlParameter();
        public int ExecuteNonQuery() => 1;
        public IDataReader ExecuteReader() => (_answer(CommandText) ?? new DataTable()).CreateDataReader();
        public IDataReader ExecuteReader(CommandBehavior behavior) => ExecuteReader();
        public object ExecuteScalar() { var table = _answer(CommandText); return table != null && table.Rows.Count > 0 ? table.Rows[0][0] : null; }
        public void Prepare() { }
        public void Dispose() => _parameters.Dispose();
    }

    /// <summary>Keeps every log line.</summary>
    internal class Service_TestLog : ILogProvider
    {
        public List<string> Lines { get; } = new List<string>();
        public bool Has(string text) { lock (Lines) return Lines.Any(l => l.Contains(text)); }
        private void Add(string line) { lock (Lines) Lines.Add(line); }
        public void Debug(string message) => Add(message);
        public void Info(string message) => Add(message);
        public void Warning(string warning) => Add(warning);
        public void Warning(Exception warning) => Add(warning.ToString());
        public void Error(string error) => Add(error);
        public void Error(Exception error) => Add(error.ToString());
        public void Critical(string error) => Add(error);
        public void Critical(Exception error) => Add(error.ToString());
        public void Dispose() { }
    }
}
