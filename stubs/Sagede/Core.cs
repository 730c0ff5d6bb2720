// Stands in for the ERP SDK: core tools (credentials, conversions, SQL literals).
using System;

namespace Sagede.Core.Tools
{
    /// <summary>
    /// Name and password of a login; the empty one stands for the domain (Windows) login.
    /// </summary>
    public class NamePasswordCredential
    {
        public NamePasswordCredential()
        {
        }

        public NamePasswordCredential(string name, string password)
        {
            Name = name;
            Password = password;
        }

        public string Name { get; }
        public string Password { get; }
    }

    public static class ConversionHelper
    {
        /// <summary>
        /// Null and DBNull give an empty string.
        /// </summary>
        public static string ToString(object value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Null and DBNull give 0.
        /// </summary>
        public static int ToInt32(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Null and DBNull give DateTime.MinValue.
        /// </summary>
        public static DateTime ToDateTime(this object value)
        {
            return value == null || value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }

    public static class SqlStrings
    {
        /// <summary>
        /// Quoted T-SQL literal with doubled single quotes; null gives NULL.
        /// </summary>
        public static string ToSqlString(string value)
        {
            return value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";
        }
    }
}
