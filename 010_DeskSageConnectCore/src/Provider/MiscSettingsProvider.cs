/*
 * Stores one JSON-serialized settings object per token and Mandant in the DDGSC_Settings table.
 * LoadSettings and SaveSettings each open their own connection and look up the row by token and
 * the framework's MandantId. LoadSettings then reads that row, while SaveSettings updates or
 * inserts it. Loading falls back to a new instance of T instead of failing when data is missing or
 * unreadable.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Generic;


namespace Desk.SageConnect.Core.Provider
{
    public class MiscSettingsProvider : FrameworkProvider
    {
        public static MiscSettingsProvider Create(IFramework framework, ILogProvider log)
        {
            return new MiscSettingsProvider(framework, log);
        }

        protected MiscSettingsProvider(IFramework framework, ILogProvider log): base(framework, log)
        {
        }

        public T LoadSettings<T>(string token) where T : class, new( )
        {
            Log.Debug("Lade Settings '" + token + "' => " + typeof(T).Name);

            using (var con = Framework.CreateConnection())
            {
                // Both methods pass the token through Left(150) in the same way, so a token saved
                // by SaveSettings is found again by LoadSettings under the same key.
                var param = new Dictionary<string, object>
                {
                    ["@Token"] = token.Left(150),
                    ["@Mandant"] = Framework.MandantId
                };



                // A missing row yields null, which ?? turns into 0, so the branch below is skipped
                // and a default instance is returned.
                int id = con.ExecuteScalar<int?>("SELECT TOP 1 [Id] FROM [DDGSC_Settings] WHERE [Token] = @Token AND [Mandant] = @Mandant", param) ?? 0;


                if (id > 0)
                {
                    Log.Debug("Id '" + id + "' gefunden");

                    // The second query needs only @Id, so the token and Mandant parameters are
                    // removed first.
                    param.Clear();
                    param.Add("@Id", id);
                    string serialized = con.ExecuteScalar<string>("SELECT TOP 1 [Settings] FROM [DDGSC_Settings] WHERE [Id] = @Id", param);

                    try
                    {
                        // If deserialization throws, the error is logged and execution falls
                        // through to return new T(), so callers never see the exception.
                        return serialized.DeserializeJson<T>();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
                Log.Debug("Returning new T()");
                return new T();
            }
        }

        public void SaveSettings<T>(string token, T settings) where T : class, new( )
        {
            Log.Debug("Speichere Settings '" + token + "' => " + typeof(T).Name);

            using (var con = Framework.CreateConnection())
            {
                var param = new Dictionary<string, object>
                {
                    ["@Token"] = token.Left(150),
                    ["@Mandant"] = Framework.MandantId
                };

                int id = con.ExecuteScalar<int?>("SELECT TOP 1 [Id] FROM [DDGSC_Settings] WHERE [Token] = @Token AND [Mandant] = @Mandant", param) ?? 0;

                string sql = "";

                // An existing row is rewritten by Id alone, while a new row also records the
                // Mandant, the token and T's full type name passed through Left(250).
                if (id > 0)
                {
                    Log.Debug("Id '" + id + "' gefunden");

                    sql = "UPDATE [DDGSC_Settings] SET [Settings] = @Settings WHERE [Id] = @Id";
                    param.Clear();
                    param.Add("@Id", id);
                }
                else
                {
                    Log.Debug("Erstelle neuen Speicherplatz");
                    sql = "INSERT INTO [DDGSC_Settings] ([Mandant], [Token], [Type], [Settings]) VALUES (@Mandant, @Token, @Type, @Settings)";
                    param.Add("@Type", typeof(T).FullName.Left(250));
                }

                // A null settings object, or one whose serialization throws, is written as DBNull,
                // so the row is still created or updated with a NULL Settings column.
                if (settings != null)
                {
                    try
                    {
                        param.Add("@Settings", settings.SerializeJson());
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                        param.Add("@Settings", DBNull.Value);
                    }
                }
                else
                {
                    param.Add("@Settings", DBNull.Value);
                }

                con.ExecuteSQL(sql, param);
            }
        }
    }
}
