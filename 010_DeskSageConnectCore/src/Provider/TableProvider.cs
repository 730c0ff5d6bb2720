/*
 * Brings a set of DDGSC tables and columns up to the current schema version. Execute reads the
 * stored version from two places, the mandant property store and the highest numeric value in
 * KHKMandanten for the same property key, and takes the larger. Each numbered block runs when that
 * version is at or below its number, so an older database passes through every later block in
 * order. The blocks create tables from resource scripts or inline SQL, add columns and migrate
 * REST service settings rows. When the update flag ends up set, version 18 is written back to the
 * property store, and a static flag makes later non-forced calls in the process return at once.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Properties;
using Sagede.OfficeLine.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Desk.SageConnect.Core.Provider
{
    public class TableProvider : FrameworkProvider
    {
        /// <summary>
        /// Static, so it is shared by every instance in the process. It is set only at the very end
        /// of Execute(bool), so a run that returns early for lack of a connection leaves it false
        /// and the next call checks again.
        /// </summary>
        private static bool _tablescreated = false;

        /// <summary>
        /// Factory that only forwards to the public constructor; it adds no caching or shared
        /// instance.
        /// </summary>
        public static TableProvider Create(IFramework framework, ILogProvider log)
        {
            return new TableProvider(framework, log);
        }

        public TableProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {

        }

        /// <summary>
        /// Non-forced run: after one full check in this process it does nothing.
        /// </summary>
        public void Execute()
        {
            Execute(false);
        }

        /// <summary>
        /// With force true the static flag is ignored and every block whose version threshold
        /// applies runs again. Blocks that test for existing tables or columns first are harmless
        /// to repeat.
        /// </summary>
        public void Execute(bool force)
        {
            if(_tablescreated && force == false)
            {
                return;
            }

            Log.Debug("Prüfe Datenbankstruktur");

            var c = Framework.UIConnection;

            // Without a UI connection nothing can be checked; the method returns without logging
            // an error and without setting the static flag.
            if (c == null)
            {
                return;
            }

            // Only numeric Wert values are converted, and the maximum is taken across all matching
            // rows. If the query yields no row or a non-numeric result, TryParse leaves newest2 at
            // 0.
            int.TryParse(c.ExecuteScalar<string>("SELECT MAX(CONVERT(int, Wert)) AS M FROM [KHKMandanten] WHERE ISNUMERIC(WERT) = 1 AND Eigenschaft = 1000001 AND Jahr = 0 AND PartnerId = '100039574'"), out int newest2);

            int oldest = System.Convert.ToInt32(Framework.Mandant.PropertyManager.GetValue(1000001, 0, 0, "100039574", true));

            bool update = false;

            // The larger of the two stored versions wins. Example: the property store says 12 and
            // the table maximum is 14, so oldest becomes 14, update is set, and only the blocks
            // for 14 and above run.
            if (oldest < newest2)
            {
                oldest = newest2;
                update = true;
            }

            // Only the DDGSC_Tasks table is tied to version 0; a new database then continues
            // through every later block, since each block's test is "<=".
            if (oldest == 0)
            {
                // Ersteinrichtung
                // Noch keine Version vorhanden
                CheckTable(c, "DDGSC_Tasks", Resources.CREATE_DDGSC_Tasks);
                update = true;
            }

            if (oldest <= 1)
            {
                Log.Debug("Lege Import-Tabellen an");
                // Unlike CheckTable, this script and the one for block 2 run with no existence
                // test and outside any try, so an exception here leaves Execute and the version is
                // not written.
                c.ExecuteScript(Resources.CREATE_DDGSC_IMPORT);
                update = true;
            }

            if (oldest <= 2)
            {
                Log.Debug("Lege General-Settings-Tabellen an");
                c.ExecuteScript(Resources.CREATE_DDGSC_GeneralSettings);
                update = true;
            }

            // Blocks 3 to 5 set update even when CheckTable finds the table already present or
            // logs a failed creation, because CheckTable reports nothing back.
            if (oldest <= 3)
            {
                CheckTable(c, "DDGSC_TasksQueue", Resources.CREATE_DDGSC_TasksQueue);
                update = true;
            }

            if (oldest <= 4)
            {
                CheckTable(c, "DDGSC_DocumentTransferred", Resources.CREATE_DDGSC_DocumentTransferred);
                update = true;
            }

            if(oldest <= 5)
            {
                CheckTable(c, "DDGSC_Import_Order_Belege", Resources.CREATE_DDGSC_Import_Order_Belege);
                update = true;
            }

            if(oldest <= 6)
            {
                // All four runtime tables are handled by one script, which runs if any one of them
                // is missing.
                if((!c.TableExists("DDGSC_RuntimeLog")) || (!c.TableExists("DDGSC_RuntimeLog_Data")) || (!c.TableExists("DDGSC_RuntimeLog_Order")) || (!c.TableExists("DDGSC_Runtime")))
                {
                    Log.Warning("Tabellen DDGSC_RuntimeLog nicht gefunden. Lege Tabellen an...");
                    c.ExecuteScript(Resources.CREATE_DDGSC_RuntimeLog);
                    update = true;
                }
            }

            if(oldest <= 7)
            {
                if (!c.TableExists("DDGSC_Tasks_Start"))
                {
                    Log.Warning("Tabellen DDGSC_Tasks_Start nicht gefunden. Lege Tabelle an...");
                    c.ExecuteScript(Resources.CREATE_DDGSC_Tasks_Start);
                    update = true;
                }
            }

            if(oldest <= 8)
            {
                // Rabatttext alone stands in for the whole set of discount columns named in the
                // log text; if it exists, the script is skipped.
                if(!c.FieldExists("DDGSC_Import_Order", "Rabatttext"))
                {
                    Log.Warning("Felder Rabatttext + Belegrabatt 2 + 3 nicht gefunden. Lege Felder an...");
                    c.ExecuteScript(Resources.CREATE_Belegrabatt);
                    update = true;
                }
            }

            if(oldest <= 9)
            {
                if(!c.FieldExists("DDGSC_Import_Order", "Kostenstelle"))
                {
                    Log.Warning("Felder Kostenstelle + Kostentraeger Belege und Positionen nicht gefunden. Lege Felder an...");
                    c.ExecuteScript(Resources.CREATE_KostenstelleKostentraeger);
                    update = true;
                }

               
            }

            // Each table is emptied before the column is added because SQL Server refuses to add a
            // NOT NULL column without a default to a table that holds rows. Any existing queue or
            // start rows are deleted as a result.
            if(oldest <= 10)
            {
                if(!c.FieldExists("DDGSC_Tasks_Start", "Mandant"))
                {
                    Log.Warning("Feld Mandant in DDGSC_Tasks_Start nicht gefunden. Lege Feld an....");
                    c.ExecuteSQL("TRUNCATE TABLE DDGSC_Tasks_Start");
                    c.ExecuteSQL("ALTER TABLE DDGSC_Tasks_Start  ADD [Mandant] smallint NOT NULL");
                    update = true;
                }

                if (!c.FieldExists("DDGSC_TasksQueue", "Mandant"))
                {
                    Log.Warning("Feld Mandant in DDGSC_TasksQueue nicht gefunden. Lege Feld an....");
                    c.ExecuteSQL("TRUNCATE TABLE DDGSC_TasksQueue");
                    c.ExecuteSQL("ALTER TABLE DDGSC_TasksQueue ADD [Mandant] smallint NOT NULL");
                    update = true;
                }
            }

            if(oldest <= 11)
            {
                // Each of the three REST tables is tested from code and again inside the SQL, so a
                // table that appears between the two checks is not created twice.
                if(!c.TableExists("DDGSC_RESTServiceSettings"))
                {
                    Log.Warning("Erstelle Tabelle DDGSC_RESTServiceSettings");
                    c.ExecuteSQL(@"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[DDGSC_RESTServiceSettings]') AND type in (N'U'))
                                  BEGIN
                                  CREATE TABLE [dbo].[DDGSC_RESTServiceSettings](
	                                  [ID] [int] IDENTITY(1,1) NOT NULL,
	                                  [Mandant] [smallint] NOT NULL,
	                                  [Type] [int] NOT NULL,
	                                  [Active] [bit] NOT NULL,
	                                  [Name] [nvarchar](100) NOT NULL,
	                                  [Settings] [nvarchar](max) NULL,
                                   CONSTRAINT [PK_DDGSC_RESTServiceSettings] PRIMARY KEY CLUSTERED 
                                  (
	                                  [ID] ASC
                                  )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                                  ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
                                  END");
                }

                if (!c.TableExists("DDGSC_RESTServiceCustomer"))
                {
                    Log.Warning("Erstelle Tabelle DDGSC_RESTServiceCustomer");
                    c.ExecuteSQL(@"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[DDGSC_RESTServiceCustomer]') AND type in (N'U'))
                                  BEGIN
                                  CREATE TABLE [dbo].[DDGSC_RESTServiceCustomer](
	                                  [Id] [int] IDENTITY(1,1) NOT NULL,
	                                  [Mandant] [smallint] NOT NULL,
	                                  [Designation] [nvarchar](100) NOT NULL,
	                                  [Active] [bit] NOT NULL,
	                                  [UserName] [nvarchar](100) NOT NULL,
	                                  [Password] [nvarchar](100) NOT NULL,
	                                  [Filter] [nvarchar](max) NULL,
                                   CONSTRAINT [PK_DDGSC_RESTServiceCustomer] PRIMARY KEY CLUSTERED 
                                  (
	                                  [Id] ASC
                                  )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                                  ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
                                  END");
                }

                if(!c.TableExists("DDGSC_RESTServiceCustomerToSettings"))
                {
                    Log.Warning("Erstelle Tabelle DDGSC_RestServiceSettings");
                    c.ExecuteSQL(@"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[DDGSC_RESTServiceCustomerToSettings]') AND type in (N'U'))
                                  BEGIN
                                  CREATE TABLE [dbo].[DDGSC_RESTServiceCustomerToSettings](
	                                  [CustomerId] [int] NOT NULL,
	                                  [SettingsId] [int] NOT NULL,
	                                  [Mandant] [smallint] NOT NULL,
                                   CONSTRAINT [PK_DDGSC_RESTServiceCustomerToSettings] PRIMARY KEY CLUSTERED 
                                  (
	                                  [CustomerId] ASC,
	                                  [SettingsId] ASC,
	                                  [Mandant] ASC
                                  )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                                  ) ON [PRIMARY]
                                  END");
                }
                // This message is logged on every run of block 11, whether or not the Route
                // columns are still missing.
                Log.Warning("Aktualisiere Tabelle DDGSC_RestServiceSettings");
                // This block runs only while the Route column is missing. Settings is copied into Settings2, dropped
                // and renamed back, so the column ends up as nvarchar(MAX) NULL after the new
                // Route, Method, PluginId and Info columns. Row data is carried over by the
                // UPDATE.
                if (!c.FieldExists("DDGSC_RESTServiceSettings", "Route"))
                {
                c.ExecuteScript(@"ALTER TABLE [DDGSC_RESTServiceSettings] ADD [Route] nvarchar(250) NULL;
                                   GO
                                   ALTER TABLE [DDGSC_RESTServiceSettings] ADD [Method] int NULL; 
                                   GO
                                   ALTER TABLE [DDGSC_RESTServiceSettings] ADD [PluginId] uniqueidentifier NULL; 
                                   GO
                                   ALTER TABLE [DDGSC_RESTServiceSettings] ADD [Info] nvarchar(250) NULL;
                                   GO
                                   ALTER TABLE [DDGSC_RESTServiceSettings] ADD [Settings2] nvarchar(MAX) NULL;
                                   GO
                                   UPDATE [DDGSC_RESTServiceSettings]  SET [Settings2] = [Settings]; 
                                   GO
                                   ALTER TABLE [DDGSC_RESTServiceSettings] DROP COLUMN [Settings]
                                   GO
                                   EXEC sp_rename 'dbo.DDGSC_RESTServiceSettings.Settings2', 'Settings', 'COLUMN';");
                }

                // These two statements run on every pass through block 11, so Method is always
                // reset from Type, including on rows whose Method was already set.
                c.ExecuteSQL("UPDATE [DDGSC_RESTServiceSettings] SET [Method] = 4 WHERE [Type] = 1");
                c.ExecuteSQL("UPDATE [DDGSC_RESTServiceSettings] SET [Method] = 10 WHERE [Type] = 2");

                // Only rows with PluginId still NULL are selected. Every selected row is written
                // back with a non-null PluginId, Guid.Empty at worst, so a second run finds no row
                // to migrate again.
                using (var d = c.GetQueryData("SELECT [ID], [Settings] FROM [DDGSC_RESTServiceSettings] WHERE [Type] = 1 AND [PluginId] IS NULL"))
                {
                    if (d.AsEnumerable().Any())
                    {
                        foreach (var row in d.AsEnumerable())
                        {
                            int id = row.Field<int>("ID");
                            string settings = row.Field<string>("Settings");
                            // Defaults kept when the JSON cannot be read: PluginId Guid.Empty,
                            // Route empty and Settings left as stored.
                            Guid pluginId = Guid.Empty;

                            string route = string.Empty;
                            string storedSettings = settings;
                            if (!string.IsNullOrWhiteSpace(settings))
                            {
                                try
                                {
                                    // A null result is turned into an exception so that it takes
                                    // the same path as a parse failure. The catch then keeps the
                                    // defaults above, because every assignment after this line is
                                    // reached only on success.
                                    var s = settings.DeserializeJson<LegacyRouteSettings>();
                                    if (s == null) throw new ArgumentException("obj");

                                    // Legacy Type 1 and 2 map to fixed plugin ids. For Type 3 the
                                    // embedded PluginId is used, but only when present and
                                    // non-empty; the stored Settings is then replaced by the inner
                                    // Settings string. Any other Type keeps the full JSON and
                                    // Guid.Empty. Example: {"Type":3,"PluginId":"<some non-empty
                                    // guid>","Settings":"x","Route":"r"} stores that guid,
                                    // Settings "x" and Route "r".
                                    if (s.Type == 1)
                                    {
                                        pluginId = Guid.Parse("{7E0BC258-42BB-F700-A701-7230BE5587A1}");
                                    }
                                    else if (s.Type == 2)
                                    {
                                        pluginId = Guid.Parse("{7E0BC258-42BB-F700-A700-7230BE5587A1}");
                                    }
                                    else if (s.Type == 3)
                                    {
                                        if (s.PluginId.HasValue)
                                        {
                                            if (s.PluginId.Value != Guid.Empty)
                                            {
                                                pluginId = s.PluginId.Value;
                                                storedSettings = s.Settings;
                                            }
                                        }
                                    }

                                    // Route is taken from the JSON for every Type that
                                    // deserializes, including when no plugin id could be chosen.
                                    route = s.Route;
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // Parameterised update keyed by ID, so each row receives only its own
                            // migrated values.
                            c.ExecuteSQL("UPDATE [DDGSC_RESTServiceSettings] SET [PluginId] = @PID, [Route] = @Route, [Settings] = @Settings WHERE [ID] = @ID", new Dictionary<string, object>()
                            {
                                { "@ID", id },
                                { "@PID", pluginId },
                                { "@Route", route },
                                { "@Settings", storedSettings }
                            });
                        }
                    }
                }

                // Same migration for Type 2 rows, but the legacy field that chooses the plugin is
                // ImportType (0, 1 or 2) rather than Type. The inner settings for a custom plugin
                // come from PluginSettings instead of Settings.
                using (var e = c.GetQueryData("SELECT [ID], [Settings] FROM [DDGSC_RESTServiceSettings] WHERE [Type] = 2 AND [PluginId] IS NULL"))
                {
                    if (e.AsEnumerable().Any())
                    {
                        foreach (var row in e.AsEnumerable())
                        {
                            int id = row.Field<int>("ID");
                            string settings = row.Field<string>("Settings");
                            Guid pluginId = Guid.Empty;

                            string route = string.Empty;

                            string storedSettings = settings;
                            if (!string.IsNullOrWhiteSpace(settings))
                            {
                                try
                                {
                                    var s = settings.DeserializeJson<LegacyRouteSettings>();
                                    if (s == null) throw new ArgumentException("obj");

                                    if (s.ImportType == 0)
                                    {
                                        pluginId = Guid.Parse("{7E0BC258-42BB-F700-A700-7230BE5587A1}");
                                    }
                                    else if (s.ImportType == 1)
                                    {
                                        pluginId = Guid.Parse("{7E0BC258-42BB-F700-A703-7230BE5587A1}");
                                    }
                                    else if (s.ImportType == 2)
                                    {
                                        // ImportType 2 uses the embedded plugin id only when it is
                                        // present and non-empty. Otherwise the row keeps
                                        // Guid.Empty and its full original JSON, as do ImportType
                                        // values other than 0, 1 and 2.
                                        if (s.PluginId.HasValue)
                                        {
                                            if (s.PluginId.Value != Guid.Empty)
                                            {
                                                pluginId = s.PluginId.Value;
                                                storedSettings = s.PluginSettings;
                                            }
                                        }
                                    }
                                    route = s.Route;
                                }
                                catch (Exception)
                                {
                                }
                            }

                            c.ExecuteSQL("UPDATE [DDGSC_RESTServiceSettings] SET [PluginId] = @PID, [Route] = @Route, [Settings] = @Settings WHERE [ID] = @ID", new Dictionary<string, object>()
                            {
                                { "@ID", id },
                                { "@PID", pluginId },
                                { "@Route", route },
                                { "@Settings", storedSettings }
                            });
                        }
                    }
                }

                // Set unconditionally, so reaching block 11 always leads to the version being
                // written.
                update = true;
            }

            if(oldest <= 12)
            {
                // Block 12 sets update only through CheckTableField, which sets it only when a
                // column was actually added.
                CheckTableField(c, "DDGSC_Import_Order", "Belegdatum", "datetime", ref update);
                CheckTableField(c, "DDGSC_Import_Order_Position", "Steuercode", "smallint", ref update);
            }

            if(oldest <= 13)
            {
                // Logged whenever the block runs; the table is created and update set only when
                // DDGSC_Settings is missing.
                Log.Warning("Erstelle Tabelle DDGSC_Settings");

                if(!c.TableExists("DDGSC_Settings"))
                {
                    c.ExecuteSQL(@"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[DDGSC_Settings]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[DDGSC_Settings](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Token] [nvarchar](150) NOT NULL,
	[Mandant] [smallint] NOT NULL,
	[Type] [nvarchar](250) NULL,
	[Settings] [nvarchar](max) NULL,
	[Timestamp] [timestamp] NOT NULL,
 CONSTRAINT [PK_DDGSC_Settings] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
END");
                    update = true;
                }
            }

           
            if (oldest <= 14)
            {
                CheckTableField(c, "DDGSC_Import_Order", "VorgangsMatchcode", "varchar(50)", ref update);
            }

            if (oldest <= 15)
            {
                CheckTableField(c, "DDGSC_Import_Order_Position", "EinzelpreisAutomatisch", "bit", ref update);
                CheckTableField(c, "DDGSC_Import_Order_Position", "RabattAutomatisch", "bit", ref update);
            }

            if(oldest <= 16)
            {
                // Unlike the other CheckTable blocks, this one does not set update. It does not
                // need to, since block 17 below sets it for every version that reaches this point.
                CheckTable(c, "DDGSC_Import_Order_Zuschlaege", @"
CREATE TABLE [dbo].[DDGSC_Import_Order_Zuschlaege](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[OrderID] [int] NOT NULL,
	[ZuschlagID] [int] NOT NULL,
	[Price] [money] NULL,
 CONSTRAINT [PK_DDGSC_Import_Order_Zuschlaege] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]
");
            }

            if(oldest <= 17)
            {
                // Every version from 0 to 17 reaches this block, so update is always true when
                // oldest was 17 or less.
                CheckTable(c, "DDGSC_AdditionalData", Resources.CREATE_DDGSC_AdditionalData);
                update = true;
            }

            // The written version is this constant, one above the highest block number, not the
            // value read at the start. Any stored value of 18 or above skips every block.
            int ver = 18;

            if(update)
            {
                // Written only when update is set. After this, the property read at the start
                // returns the new value on the next run.
                Framework.Mandant.PropertyManager.UpdateProperty(1000001, ver, 3, "Datenbank Version Desk.SageConnect", 0, "100039574", true, 0, true);
            }

            Log.Debug("Prüfung abgeschlossen");

            // Reached only after all blocks ran without an uncaught exception, so a run that
            // throws midway is repeated on the next non-forced call.
            _tablescreated = true;
        }


        /// <summary>
        /// Shape of the old JSON held in the Settings column. Type and Settings are read for Type 1
        /// rows, ImportType and PluginSettings for Type 2 rows, and PluginId and Route for both.
        /// </summary>
        private class LegacyRouteSettings
        {
            public int Type { get; set; }
            public int ImportType { get; set; }
            public Guid? PluginId { get; set; }
            public string Route { get; set; }
            public string Settings { get; set; }
            public string PluginSettings { get; set; }
        }

        /// <summary>
        /// Creates the table from the script only if it does not exist. Errors are logged and
        /// swallowed, so the caller continues and cannot tell success from failure.
        /// </summary>
        private void CheckTable(IDbConnection connection, string tablename, string script)
        {
            if (!connection.TableExists(tablename))
            {
                Log.Warning("Tabelle '" + tablename + "' nicht gefunden. Lege Tabelle an...");
                try
                {
                    connection.ExecuteScript(script);
                    Log.Info("Anlage erfolgreich.");
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Shortcut for a nullable column.
        /// </summary>
        private void CheckTableField(IDbConnection connection, string tablename, string fieldname, string type, ref bool update)
        {
            CheckTableField(connection, tablename, fieldname, type, true, ref update);
        }

        /// <summary>
        /// Builds the ALTER statement with an unbracketed field name. Example:
        /// ("DDGSC_Import_Order", "Belegdatum", "datetime") gives "ALTER TABLE [DDGSC_Import_Order]
        /// ADD Belegdatum datetime  NULL ", and nullable false turns " NULL " into " NOT NULL ".
        /// </summary>
        private void CheckTableField(IDbConnection connection, string tablename, string fieldname, string type, bool nullable, ref bool update)
        {
            string nu = " NULL ";
            if (!nullable)
            {
                nu = " NOT" + nu;
            }
            ExecuteCheckTableField(connection, tablename, fieldname, "ALTER TABLE [" + tablename + "] ADD " +
                     fieldname + " " + type + " " + nu, ref update);
        }

        /// <summary>
        /// Runs the script only when the field is missing. update becomes true only after the
        /// script succeeds; on failure the error is logged and update keeps whatever value it
        /// already had.
        /// </summary>
        private void ExecuteCheckTableField(IDbConnection connection, string tablename, string fieldname, string script, ref bool update)
        {
            if (!connection.FieldExists(tablename, fieldname))
            {
                Log.Warning("Feld '" + tablename + "." + fieldname + "' nicht gefunden. Lege Feld an...");
                try
                {
                    connection.ExecuteScript(script);
                    update = true;
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    return;
                }

            }
        }
    }
}
