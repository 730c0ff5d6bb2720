/*
 * Checks T-SQL scripts for syntax errors without running them. TestSyntaxInternal splits the
 * script into batches at lines that hold only GO. TestSyntaxPart sends each batch with SET
 * PARSEONLY ON over one connection, inside a TransactionScope that is never completed. Server
 * errors are mapped back to line numbers of the whole script and collected into one string, and
 * the result is true with an empty string only if every batch parses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;


namespace Desk.SageConnect.Core.Provider
{
    public class SQLQueryValidator : Desk.SageConnect.Core.Provider.FrameworkProvider
    {
        public SQLQueryValidator(Contracts.IFramework framework, Contracts.ILogProvider log) : base(framework, log)
        {
        }

        public (bool, string) TestSyntax(string query)
        {
            return TestSyntaxInternal(query, GetBaseParams());
        }

        public (bool, string) TestSyntax(string query, Dictionary<string, object> param)
        {
            return TestSyntaxInternal(query, param);
        }

        private (bool, string) TestSyntaxInternal(string query, Dictionary<string, object> param)
        {
            bool allValid = true;

            StringBuilder errors = new StringBuilder();

            try
            {
                // Complete is never called, so any work enlisted in this scope is rolled back when
                // the scope is disposed.
                using (new TransactionScope( ))
                {
                    using (IDbConnection con = Framework.CreateConnection())
                    {

                        string oneQuery = string.Empty;

                        int rowcount = 0;
                        // errorOffset holds the script line number of the last GO line, which
                        // TestSyntaxPart adds to the batch-relative line numbers.
                        int errorOffset = 0;

                        foreach (string line in query.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                        {
                            rowcount++;

                            if (line.Trim().ToLower().StartsWith("/***"))
                            {
                                oneQuery += Environment.NewLine;
                                continue;
                            }

                            if (string.IsNullOrWhiteSpace(line.Trim()))
                            {
                                oneQuery += Environment.NewLine;
                                continue;
                            }

                            // A GO line, compared case-insensitively after trimming, ends the
                            // current batch and is not sent to the server itself.
                            if (line.Trim().ToLower() == "go")
                            {
                                (bool, string) temp_result = TestSyntaxPart(con, oneQuery, errorOffset, param);

                                if (!temp_result.Item1)
                                {
                                    allValid = false;
                                    errors.AppendLine(temp_result.Item2);
                                }

                                oneQuery = string.Empty;
                                errorOffset = rowcount;
                            }
                            else
                            {
                                oneQuery += line + Environment.NewLine;
                            }

                        }

                        // The last batch needs no trailing GO, and a remainder made only of blank
                        // lines is not checked.
                        if (!string.IsNullOrWhiteSpace(oneQuery))
                        {
                            (bool, string) temp_result = TestSyntaxPart(con, oneQuery, errorOffset, param);

                            if (!temp_result.Item1)
                            {
                                allValid = false;
                                errors.AppendLine(temp_result.Item2);
                            }
                        }

                        return (allValid, errors.ToString());

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-batch checks, such as a null query or an exception from
                // CreateConnection, are returned as false with the message instead of being
                // thrown.
                return (false, ex.Message);
            }
        }

        private (bool, string) TestSyntaxPart(IDbConnection con, string query, int rowcount, Dictionary<string, object> param)
        {
            try
            {
                // With PARSEONLY on, the server only parses the batch. The added first line shifts
                // reported line numbers by one, which the SqlException handler subtracts.
                query = "set PARSEONLY  on " + Environment.NewLine + query;
                IDbCommand cmd = con.CreateCommand();
                cmd.CommandText = query;
                if(param != null && param.Any())
                {
                    try
                    { 
                        var parameters = ToSQLParameter(param);
                        if(parameters != null && parameters.Any())
                        {
                            foreach(var p in parameters)
                            {
                                cmd.Parameters.Add(p);
                            }
                        }
                       
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                cmd.ExecuteNonQuery();

                return (true, string.Empty);
            }
            catch (SqlException ex)
            {
                return (false, string.Join(Environment.NewLine, ex.Errors.OfType<SqlError>().Select(b => $"Zeile {b.LineNumber - 1 + rowcount}:  {b.Message}")));
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        private static IEnumerable<SqlParameter> ToSQLParameter(IDictionary<string, object> values)
        {
            // Wenn null return leere-liste
            if (values == null)
            {
                return new List<SqlParameter>();
            }

            // Select is lazy, so each enumeration builds fresh SqlParameter objects, and null
            // values become DBNull.Value.
            return values.Select(param => new SqlParameter(AddToStart(param.Key, "@"), param.Value == null ? DBNull.Value : param.Value));
        }

        private static string AddToStart(string value, string addingValue)
        {
            // Define the "@"-Symbol for parameterized queries (SQL)
            // knowing if the Key starts with "@" - If not then add it
            // (it's needed)
            string start = value.StartsWith(addingValue) ? string.Empty : addingValue;
            // For example, the key Mandant becomes @Mandant, while @Mandant stays unchanged.
            return start + value;
        }
    }
}
