/*
 * Extension methods on IFramework that run a SqlQuery and return an affected-row count, a
 * DataTable, a scalar, a dictionary, a list of objects or a list of single-column values. Each
 * call opens its own connection through CreateConnection and disposes it when its using block
 * ends. Every call also passes the shared static TIMEOUT. GetDictionary, GetList and GetSimpleList
 * all fetch a DataTable through GetQueryData and then map its rows. GetList fills an object's
 * writable properties whose names match the column names, and caches each type's property list in
 * TYPECACHE.
 */
using Desk.Essentials;
using Desk.Essentials.Models;
using Desk.SageConnect.Core.Contracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;

namespace Desk.SageConnect.Core
{
    public static class FrameworkExtensions
    {
        /// <summary>
        /// The SQL text comes from query.Command.ToString(), and the parameters are passed through
        /// unchanged.
        /// </summary>
        public static int ExecuteSQL(this IFramework framework, SqlQuery query)
        {
            using (IDbConnection drv = framework.CreateConnection())
                return drv.ExecuteSQL2(query.Command.ToString(), query.Parameters, TIMEOUT);
        }

        /// <summary>
        /// Created lazily by GetList. It maps a type to its writable public properties, so
        /// reflection runs once per type for the life of the process.
        /// </summary>
        internal static Dictionary<Type, List<PropertyInfo>> TYPECACHE;

        public static DataTable GetQueryData(this IFramework data, SqlQuery query)
        {
            using (IDbConnection drv = data.CreateConnection())
                return drv.GetQueryData(query.Command.ToString(), query.Parameters, TIMEOUT);
        }



        public static T ExecuteScalar<T>(this IFramework data, SqlQuery query)
        {
            using (IDbConnection drv = data.CreateConnection())
                return drv.ExecuteScalar<T>(query.Command.ToString(), query.Parameters, TIMEOUT);
        }

        /// <summary>
        /// Passing empty field names makes the full overload use the first column as the key and
        /// the second as the value.
        /// </summary>
        public static Dictionary<T, Q> GetDictionary<T, Q>(this IFramework data, SqlQuery query)
        {
            return GetDictionary<T, Q>(data, query, string.Empty, string.Empty);
        }

        public static Dictionary<T, Q> GetDictionary<T, Q>(this IFramework data, SqlQuery query, string keyfield, string valuefield)
        {
            using (DataTable result = GetQueryData(data, query))
            {
                // A null result or a result with no rows gives a new empty dictionary, not null.
                if (result == null || result.Rows.Count == 0)
                {
                    return new Dictionary<T, Q>();
                }

                if (string.IsNullOrEmpty(keyfield) || string.IsNullOrEmpty(valuefield))
                {
                    // This fallback needs at least two result columns, because Skip(1).First()
                    // throws when there is only one.
                    keyfield = result.Columns.OfType<DataColumn>().First().Caption;
                    valuefield = result.Columns.OfType<DataColumn>().Skip(1).First().Caption;
                }

                // Field<T> needs each column's type to match T or Q. ToDictionary throws
                // ArgumentException on a duplicate key.
                var dict = result.AsEnumerable()
                                  .ToDictionary<DataRow, T, Q>(f => f.Field<T>(keyfield),
                                                               k => k.Field<Q>(valuefield));
                return dict;
            }
        }

        public static List<T> GetList<T>(this IFramework data, SqlQuery query) where T : class, new()
        {
            using (DataTable result = GetQueryData(data, query))
            {
                if (data != null && result.Rows.Count > 0)
                {
                    List<T> list = new List<T>();
                    List<PropertyInfo> PropertiesToFind = null;
                    foreach (DataRow row in result.AsEnumerable())
                    {
                        T newone = new T();
                        // The property list is resolved once per call, on the first row, and
                        // reused for every later row.
                        if (PropertiesToFind == null)
                        {
                            Type typ = newone.GetType();
                            if (TYPECACHE == null)
                            {
                                TYPECACHE = new Dictionary<Type, List<PropertyInfo>>();
                            }

                            if (TYPECACHE.ContainsKey(typ))
                            {
                                PropertiesToFind = TYPECACHE[typ];
                            }
                            else
                            {
                                // Only properties with a setter are kept, so read-only properties
                                // are never filled.
                                PropertiesToFind = typ.GetProperties().Where(p => p.CanWrite).ToList();
                                TYPECACHE.Add(typ, PropertiesToFind);
                            }
                        }


                        foreach (PropertyInfo property in PropertiesToFind)
                        {
                            // DataColumnCollection.Contains ignores case, so a property named
                            // "Name" also matches a column named "NAME".
                            if (result.Columns.Contains(property.Name))
                            {
                                try
                                {
                                    object value = row[property.Name];
                                    // DBNull values are skipped, so the property keeps whatever
                                    // the parameterless constructor set.
                                    if (value != null && !value.Equals(DBNull.Value))
                                    {
                                        // The column value must be assignable to the property
                                        // type; otherwise SetValue throws and the exception is
                                        // rethrown.
                                        property.SetValue(newone, value, null);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }
                            }
                        }
                        list.Add(newone);
                    }
                    return list;
                }

            }
            // A query with no rows gives an empty list.
            return new List<T>();
        }

        public static List<t> GetSimpleList<t>(this IFramework data, SqlQuery query)
        {
            using (DataTable table = GetQueryData(data, query))
            {
                if (table != null)
                {
                    // Only the first column is read. Field<t> returns null for DBNull when t is a
                    // reference or nullable type, and throws for a non-nullable value type.
                    return table.AsEnumerable().Select(row => row.Field<t>(table.Columns[0].ColumnName)).ToList();
                }
            }
            return new List<t>();
        }


        /// <summary>
        /// Starts at int.MaxValue until a caller sets a different value.
        /// </summary>
        private static int _timeout = int.MaxValue;

        /// <summary>
        /// The setter raises values below 30 to 30, so both 10 and 0 are stored as 30, while 120 is
        /// stored as 120.
        /// </summary>
        public static int TIMEOUT
        {
            get
            {
                return _timeout;
            }
            set
            {
                if (_timeout == value)
                {
                    return;
                }
                if (value < 30)
                {
                    _timeout = 30;
                    return;
                }
                _timeout = value;
            }
        }

        public static bool TableExists(this IFramework framework, string tablename)
        {
            using (IDbConnection conn = framework.CreateConnection())
            {
                return conn.TableExists(tablename);
            }
        }

        public static bool FieldExists(this IFramework framework, string tablename, string fieldname)
        {
            using (IDbConnection conn = framework.CreateConnection())
            {
                return conn.FieldExists(tablename, fieldname);
            }

        }


    }
}
