using System.Collections.Generic;
using System.Text;

namespace Desk.Essentials.Models
{
    /// <summary>
    /// SQL text built line by line with its parameters.
    /// </summary>
    public class SqlQuery
    {
        public StringBuilder Command { get; } = new StringBuilder();

        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Appends the text as a line of its own.
        /// </summary>
        public SqlQuery Append(string sqlText)
        {
            Command.AppendLine(sqlText);
            return this;
        }

        /// <summary>
        /// Adds (or replaces) the parameter <paramref name="paramName"/> ("@Name").
        /// </summary>
        public SqlQuery Append(string paramName, object value)
        {
            Parameters[paramName] = value;
            return this;
        }

        public static implicit operator SqlQuery(string sqlText) => new SqlQuery().Append(sqlText);
    }
}
