/*
 * Upserts a row from a column-to-value dictionary, using a key field that defaults to Id, and
 * returns the row's key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Desk.Essentials;

// ReSharper disable once CheckNamespace
namespace Desk.SageConnect.Core.Extensions
{
	public static class DatabaseExtensions
	{
		public static int SaveData(this IDbConnection connection, Dictionary<string, object> data, string table)
		{
			return SaveData(connection, data, table, "Id");
		}

		public static int SaveData(this IDbConnection connection, Dictionary<string, object> data, string table, string keyfield)
		{
			var sql = string.Empty;
			// Every entry becomes an @-parameter, but null values and the key are left out of the
			// column lists, so this never writes NULL into a column.
			var parameters = data.ToDictionary(k=> "@" + k.Key, v=> v.Value);

			// Only an int key is looked up; a key of another type, or an int with no matching row,
			// falls through to INSERT.
			if (data.ContainsKey(keyfield) && data[keyfield] != null && data[keyfield] is int)
			{
				var idVorhanden = connection.ExecuteScalar<int>($@"SELECT COUNT(*) FROM [{table}] WHERE [{keyfield}] = {data[keyfield]}");

				if (idVorhanden > 0)
				{
					sql = $@"UPDATE [{table}] SET " + string.Join(", ", data.Where(kvp => kvp.Key != keyfield && kvp.Value != null).Select(kvp => $@"[{kvp.Key}] = @{kvp.Key}")) + $@" WHERE [{keyfield}] = @{keyfield}";
					connection.ExecuteScalar<int>(sql, parameters);

					return System.Convert.ToInt32(data[keyfield]);
				}
			}

			// Example: {Id=5, Name="A", Note=null} with no row 5 builds INSERT INTO [T] ([Name])
			// OUTPUT inserted.Id VALUES (@Name) and returns the new Id, not 5.
			sql = $@"INSERT INTO [{table}] (" + string.Join(", ", data.Where(kvp => kvp.Key != keyfield && kvp.Value != null).Select(kvp => $@"[{kvp.Key}]")) + ") OUTPUT inserted." + keyfield + @" VALUES (" +
			      string.Join(", ", data.Where(kvp => kvp.Key != keyfield && kvp.Value != null).Select(kvp => $@"@{kvp.Key}")) + ")";
			return connection.ExecuteScalar<int>(sql, parameters);
		}
	}
}
