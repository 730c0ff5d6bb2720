/*
 * Wraps ADO.NET command execution as extension methods on IDbConnection. Every execute, query and
 * schema call goes through Run, which opens the connection if it is not open, builds a command
 * with the text, optional timeout and parameters, and hands the command to a callback. Run closes
 * the connection again only if it opened it. Read adds a data reader on top of Run for the list
 * and dictionary mappers, and ConvertValue turns each raw column value into the requested type.
 * Anonymous-object parameters first pass through ToDictionary, which prefixes each property name
 * with @.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Desk.Essentials
{
    /// <summary>
    /// ADO.NET helpers on any connection (SqlConnection, DbConnection, ...). A closed connection is
    /// opened for the call and closed again afterwards; an open one stays open. Parameters go to the
    /// command as parameters ("@Name" keys, null as DBNull).
    /// </summary>
    public static class DatabaseExtensions
    {
        #region Execute

        /// <summary>
        /// Runs a statement; true when it ran (errors are thrown).
        /// </summary>
        public static bool ExecuteSQL(this IDbConnection connection, string sql, Dictionary<string, object> parameters = null, int timeout = -1)
        {
            // The row count from ExecuteSQL2 is discarded and failures surface as exceptions, so
            // every normal return yields true.
            ExecuteSQL2(connection, sql, parameters, timeout);
            return true;
        }

        /// <summary>
        /// Runs a statement and returns the number of rows affected.
        /// </summary>
        public static int ExecuteSQL2(this IDbConnection connection, string sql, Dictionary<string, object> parameters = null, int timeout = -1)
        {
            return Run(connection, sql, parameters, timeout, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// The first column of the first row converted to T; no row, NULL or DBNull give default(T).
        /// </summary>
        public static T ExecuteScalar<T>(this IDbConnection connection, string sql, Dictionary<string, object> parameters = null, int timeout = -1)
        {
            // ExecuteScalar yields null when there is no row, and ConvertValue maps that and
            // DBNull to default(T), for example 0 for int or null for int?.
            return Run(connection, sql, parameters, timeout, cmd => (T)ConvertValue(cmd.ExecuteScalar(), typeof(T)));
        }

        /// <summary>
        /// As above; the parameters are the public properties of <paramref name="parameters"/> (an anonymous object).
        /// </summary>
        public static T ExecuteScalar<T>(this IDbConnection connection, string sql, object parameters)
        {
            // ToDictionary returns a Dictionary argument unchanged, so this overload also accepts
            // a parameter dictionary that is already built.
            return ExecuteScalar<T>(connection, sql, ToDictionary(parameters));
        }

        /// <summary>
        /// Runs a T-SQL script batch by batch, split at lines holding only GO.
        /// </summary>
        public static void ExecuteScript(this IDbConnection connection, string script)
        {
            // Each batch runs as its own command with no parameters and the provider's default
            // timeout; on a closed connection, Run opens and closes it once per batch.
            foreach (string batch in SplitScript(script))
                ExecuteSQL2(connection, batch);
        }

        private static IEnumerable<string> SplitScript(string script)
        {
            if (string.IsNullOrWhiteSpace(script))
                return Enumerable.Empty<string>();

            // The pattern matches a whole line holding GO in any case, optionally padded by spaces
            // or tabs and followed by a -- comment, with or without a trailing \r. The match is
            // removed, so "A\nGO\nB" splits into "A\n" and "\nB". Whitespace-only pieces, such as
            // the one after a trailing GO, are dropped.
            return Regex.Split(script, @"^[ \t]*GO[ \t]*(?:--.*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
                        .Where(batch => !string.IsNullOrWhiteSpace(batch));
        }

        #endregion

        #region Query

        public static DataTable GetQueryData(this IDbConnection connection, string sql, Dictionary<string, object> parameters = null, int timeout = -1)
        {
            return Run(connection, sql, parameters, timeout, cmd =>
            {
                DataTable table = new DataTable();
                // DataTable.Load consumes the whole reader, so the reader is disposed before Run
                // closes the connection.
                using (IDataReader reader = cmd.ExecuteReader())
                    table.Load(reader);
                return table;
            });
        }

        public static DataTable GetQueryData(this IDbConnection connection, string sql, object parameters)
        {
            return GetQueryData(connection, sql, ToDictionary(parameters));
        }

        /// <summary>
        /// One T per row; each column fills the writable property of the same name (case ignored),
        /// its value converted to the property's type.
        /// </summary>
        public static List<T> GetList<T>(this IDbConnection connection, string sql, Dictionary<string, object> parameters = null) where T : new()
        {
            // Only public, writable, non-indexer instance properties are candidates, and the list
            // is built once per call before the query runs.
            List<PropertyInfo> properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                     .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                                                     .ToList();

            return Read(connection, sql, parameters, reader =>
            {
                // Columns are matched to properties once from the reader's schema rather than per
                // row. A column with no property of the same name keeps a null slot and is
                // skipped, and a property with no column keeps the value that new T() gave it.
                PropertyInfo[] targets = new PropertyInfo[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                    targets[i] = properties.FirstOrDefault(p => string.Equals(p.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));

                List<T> result = new List<T>();
                while (reader.Read())
                {
                    T item = new T();
                    for (int i = 0; i < targets.Length; i++)
                    {
                        if (targets[i] == null)
                            continue;

                        try
                        {
                            targets[i].SetValue(item, ConvertValue(reader.GetValue(i), targets[i].PropertyType));
                        }
                        catch (Exception ex)
                        {
                            // Any conversion or setter failure is rethrown naming the column, the
                            // type, the property and the property type, with the original
                            // exception kept as the inner one.
                            throw new InvalidCastException($"Column '{reader.GetName(i)}' can't be set to {typeof(T).Name}.{targets[i].Name} ({targets[i].PropertyType.Name})", ex);
                        }
                    }
                    result.Add(item);
                }
                return result;
            });
        }

        /// <summary>
        /// The first column of every row.
        /// </summary>
        public static List<T> GetSimpleList<T>(this IDbConnection connection, string sql, Dictionary<string, object> parameters = null)
        {
            return Read(connection, sql, parameters, reader =>
            {
                List<T> result = new List<T>();
                while (reader.Read())
                    result.Add((T)ConvertValue(reader.GetValue(0), typeof(T)));
                return result;
            });
        }

        /// <summary>
        /// First column as key, second column as value.
        /// </summary>
        public static Dictionary<TKey, TValue> GetDictionary<TKey, TValue>(this IDbConnection connection, string sql, Dictionary<string, object> parameters = null)
        {
            return Read(connection, sql, parameters, reader =>
            {
                Dictionary<TKey, TValue> result = new Dictionary<TKey, TValue>();
                while (reader.Read())
                    result[(TKey)ConvertValue(reader.GetValue(0), typeof(TKey))] = (TValue)ConvertValue(reader.GetValue(1), typeof(TValue));
                return result;
            });
        }

        #endregion

        #region Schema

        public static bool TableExists(this IDbConnection connection, string table)
        {
            // There is no schema filter, so a table of that name in any schema makes the result
            // true.
            return ExecuteScalar<int>(connection, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @Table",
                new Dictionary<string, object> { { "@Table", Unquote(table) } }) > 0;
        }

        public static bool FieldExists(this IDbConnection connection, string table, string field)
        {
            return ExecuteScalar<int>(connection, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND COLUMN_NAME = @Field",
                new Dictionary<string, object> { { "@Table", Unquote(table) }, { "@Field", Unquote(field) } }) > 0;
        }

        private static string Unquote(string name)
        {
            // Whitespace is trimmed first, then leading [ and trailing ] characters, so " [Orders]
            // " becomes "Orders"; null stays null.
            return name?.Trim().TrimStart('[').TrimEnd(']');
        }

        #endregion

        #region Connection

        /// <summary>
        /// Closes and disposes the connection.
        /// </summary>
        public static void Destroy(this IDbConnection connection)
        {
            // Null is ignored, so Destroy can be called on a connection that was never created.
            if (connection == null)
                return;

            try
            {
                if (connection.State != ConnectionState.Closed)
                    connection.Close();
            }
            finally
            {
                // Dispose sits in finally, so it still runs when Close throws.
                connection.Dispose();
            }
        }

        #endregion

        #region Helpers

        private static TResult Run<TResult>(IDbConnection connection, string sql, Dictionary<string, object> parameters, int timeout, Func<IDbCommand, TResult> action)
        {
            // opened records whether Run did the Open, so a connection the caller opened is left
            // open afterwards.
            bool opened = false;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    // A negative timeout, such as the -1 default, leaves the provider's command
                    // timeout unchanged; 0 is passed through.
                    if (timeout >= 0)
                        cmd.CommandTimeout = timeout;

                    if (parameters != null)
                    {
                        foreach (KeyValuePair<string, object> item in parameters)
                        {
                            IDbDataParameter parameter = cmd.CreateParameter();
                            // Keys are used as parameter names exactly as given, so dictionary
                            // callers write the @ themselves; ToDictionary adds it for anonymous
                            // objects.
                            parameter.ParameterName = item.Key;
                            // DBNull.Value is how ADO.NET represents SQL NULL in a parameter.
                            parameter.Value = item.Value ?? DBNull.Value;
                            cmd.Parameters.Add(parameter);
                        }
                    }

                    // The callback runs inside the using block and the try, so it must finish
                    // reading before it returns; each callback in this class builds its full
                    // result first.
                    return action(cmd);
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        private static TResult Read<TResult>(IDbConnection connection, string sql, Dictionary<string, object> parameters, Func<IDataReader, TResult> action)
        {
            // Queries that go through Read always use the provider's default timeout, because -1
            // is passed here.
            return Run(connection, sql, parameters, -1, cmd =>
            {
                using (IDataReader reader = cmd.ExecuteReader())
                    return action(reader);
            });
        }

        /// <summary>
        /// Public properties of an (anonymous) object as "@Name" parameters.
        /// </summary>
        private static Dictionary<string, object> ToDictionary(object parameters)
        {
            if (parameters == null)
                return null;

            if (parameters is Dictionary<string, object> dictionary)
                return dictionary;

            // Each readable, non-indexer public property becomes one entry: new { Id = 5, Name =
            // (string)null } gives @Id = 5 and @Name = null, which Run then sends as DBNull.
            return parameters.GetType()
                             .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                             .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                             .ToDictionary(p => "@" + p.Name, p => p.GetValue(parameters));
        }

        /// <summary>
        /// Converts a database value to <paramref name="type"/>: NULL/DBNull give the type's default,
        /// numbers go to enums, numbers and text to bool (non-zero is true), text or bytes to Guid.
        /// </summary>
        internal static object ConvertValue(object value, Type type)
        {
            // For Nullable<T>, CreateInstance returns null because a boxed empty nullable is null,
            // so int? gets null while int gets 0.
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;

            Type target = Nullable.GetUnderlyingType(type) ?? type;
            // A value already of the target type is returned as is. A long read for an int target
            // is not, and falls through to Convert.ChangeType at the end.
            if (target.IsInstanceOfType(value))
                return value;

            if (target.IsEnum)
            {
                // Text is matched to member names ignoring case. Any other value is first
                // converted to the enum's underlying type, so a long 2 becomes int 2 for an
                // int-based enum and then the member with value 2.
                if (value is string name)
                    return Enum.Parse(target, name, true);

                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
            }

            if (target == typeof(Guid))
            {
                // The Guid byte constructor requires exactly 16 bytes; any other value is parsed
                // from its text form.
                if (value is byte[] bytes)
                    return new Guid(bytes);

                return Guid.Parse(value.ToString());
            }

            if (target == typeof(bool))
            {
                if (value is string text)
                {
                    // Text is tried as true/false first, then as an invariant-culture number.
                    // "True" gives true, "0" gives false and "2.5" gives true, while other text
                    // throws a FormatException.
                    if (bool.TryParse(text, out bool flag))
                        return flag;

                    return decimal.Parse(text, CultureInfo.InvariantCulture) != 0;
                }

                return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
            }

            // The invariant culture makes 1.5m become "1.5" whatever the current culture is.
            if (target == typeof(string))
                return Convert.ToString(value, CultureInfo.InvariantCulture);

            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
