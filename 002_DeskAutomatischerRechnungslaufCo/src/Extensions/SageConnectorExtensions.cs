/*
 * Wraps the Desk.Essentials SqlConnection helpers for an IBaseSageConnector: each method gets a
 * fresh connection from GetSqlConnection, passes the query and parameters to the helper of the
 * same name, and disposes the connection before returning. No connection or transaction is shared
 * between calls, so two calls never run in one transaction, and results must be fully loaded into
 * memory, as List, Dictionary and DataTable results are. Any failure, including opening the
 * connection, is rethrown as a plain Exception whose message names the method and whose
 * InnerException holds the original error.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Extensions
{
    using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
    using Desk.Essentials;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public static class SageConnectorExtensions
    {
        /// <summary>
        /// TModel must be a class with a public parameterless constructor.
        /// </summary>
        public static List<TModel> GetList<TModel>(this IBaseSageConnector sageConnector, string query, Dictionary<string, object> @params = null) where TModel : class, new()
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    return connection.GetList<TModel>(query, @params);
                }
            }
            catch (Exception ex)
            {
                // Callers that need the SqlException must read InnerException, because only this
                // wrapper reaches them.
                throw new Exception("GetList failed", ex);
            }
        }

        public static List<TType> GetSimpleList<TType>(this IBaseSageConnector sageConnector, string query, Dictionary<string, object> @params = null)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    return connection.GetSimpleList<TType>(query, @params);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetSimpleList failed", ex);
            }
        }

        /// <summary>
        /// The caller chooses both key and value types; AccountingTypeProvider uses string for
        /// both.
        /// </summary>
        public static Dictionary<TKey, TValue> GetDictionary<TKey, TValue>(this IBaseSageConnector sageConnector, string query, Dictionary<string, object> @params = null)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    return connection.GetDictionary<TKey, TValue>(query, @params);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetDictionary failed", ex);
            }
        }

        /// <summary>
        /// Returns true once ExecuteSQL finishes; a failure throws instead, so false is never
        /// returned.
        /// </summary>
        public static bool ExecuteNonQuery(this IBaseSageConnector sageConnector, string query, Dictionary<string, object> @params = null)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    connection.ExecuteSQL(query, @params);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteNonQuery failed", ex);
            }
        }

        public static TResult ExecuteScalar<TResult>(this IBaseSageConnector sageConnector, string query, Dictionary<string, object> @params = null)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                   return connection.ExecuteScalar<TResult>(query, @params);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteScalar failed", ex);
            }
        }

        /// <summary>
        /// Unlike the overload above, this one takes the parameters as any object instead of a
        /// name-to-value dictionary and passes them to the helper unchanged.
        /// </summary>
        public static TResult ExecuteScalar<TResult>(this IBaseSageConnector sageConnector, string query, object @params)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    return connection.ExecuteScalar<TResult>(query, @params);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteScalar failed", ex);
            }
        }

        /// <summary>
        /// The DataTable is returned after its connection is closed, so it can only hold rows that
        /// were read before disposal.
        /// </summary>
        public static DataTable GetQueryData(this IBaseSageConnector sageConnector, string query, Dictionary<string, object> @params = null)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    return connection.GetQueryData(query, @params);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetQueryData failed", ex);
            }
        }

        public static DataTable GetQueryData(this IBaseSageConnector sageConnector, string query, object @params = null)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    return connection.GetQueryData(query, @params);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetQueryData failed", ex);
            }
        }

        /// <summary>
        /// Each table check opens and closes its own connection, like every other call here.
        /// </summary>
        public static bool TableExists(this IBaseSageConnector sageConnector, string table)
        {
            try
            {
                using (SqlConnection connection = sageConnector.GetSqlConnection())
                {
                    return connection.TableExists(table);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("TableExists failed", ex);
            }
        }
    }
}
