/*
 * Logs into Office Line for one Mandant and keeps the session, the Mandant and a cloned SQL
 * connection in static properties that the data classes read. LogIn tries an ABf session and falls
 * back to Rewe, creates the Mandant, clones its ADO.NET connection, runs the configured base
 * script, then brings the BRAVOVEL tables up to the expected columns with guarded DDL. Static
 * state means one login at a time per process; LogIn must succeed before DBHandler or
 * OfficeLineEntities are used, and OLLogout releases the session and Mandant.
 */
using System;
using Sagede.OfficeLine.Engine;
using Desk.Buchungsimport.Tools;
using Sagede.OfficeLine.Data;
using System.Data.SqlClient;
using Sagede.OfficeLine.Shared;
using Sagede.Core.Tools;
using Desk.Buchungsimport.ClearingBasic;

namespace Desk.Buchungsimport.OL
{
    public class Manager
    {
        /// <summary>
        /// Private; only LogIn assigns it and only OLLogout closes it.
        /// </summary>
        static Session session { get; set; }
        public static Mandant Mandant { get; set; }
        /// <summary>
        /// Separate connection cloned from the Mandant's device in LogIn; the query classes create
        /// their commands on it, while the schema steps here go through the device's own ADO.NET
        /// connection.
        /// </summary>
        public static SqlConnection DBConnection { get; set; }

        /// <summary>
        /// Returns true when a Mandant with a positive id was created; any exception outside the
        /// two inner try blocks is logged and gives false. The credentials are passed unchanged to
        /// both login attempts.
        /// </summary>
        public static bool LogIn(string Database, string User, string Password, short MandantID)
        {
            try
            {
                Logger.LogInformation("Manager.OLLogin LogIn");

                // Cleared before the attempt so that a failure before reassignment leaves them
                // null rather than pointing at an earlier login.
                session = null;
                Mandant = null;
                Logger.LogInformation("Create Session");

                try
                {
                    // Wenn kleiner 27.2.1 keine ABf Anmeldung
                    Logger.LogInformation("Manager.OLLogin ABf Anmeldung");

                    // Any exception from the ABf attempt is logged and answered with a second
                    // attempt under the Rewe token with the same credentials; if that also throws,
                    // the outer catch returns false.
                    session = ApplicationEngine.CreateSession(Database, ApplicationToken.Abf, null, new NamePasswordCredential(User, Password));
                }
                catch(Exception ex)
                {
                    Logger.LogException(ex);

                    Logger.LogInformation("Manager.OLLogin Fehler bei ABf Anmeldung. Es wird eine Rewe Anmeldung versucht");

                    session = ApplicationEngine.CreateSession(Database, ApplicationToken.Rewe, null, new NamePasswordCredential(User, Password));
                }

                 
                Logger.LogInformation("Create Mandant");

                Mandant = session.CreateMandant(MandantID);

                Logger.LogInformation("Mandant ok");

                // The as-casts assume the main device is a GenericDevice and its connection a
                // SqlConnection; otherwise the access throws or DBConnection ends up null.
                DBConnection = (Mandant.MainDevice as GenericDevice).ConnectionAdoNet.CloneRealConnection() as SqlConnection;


                Logger.LogInformation("Lade Basis Skript");

                // Sql Skript laden
                string sqlScript = Properties.Settings.Default.SQLSkript;
                // Unlike the steps after it, an error in the base script is only logged and the
                // login continues.
                try
                {
                    // Basis Script ausführen

                    Logger.LogInformation("1 Basisiskript wird ausgeführt");

                    (Mandant.MainDevice as GenericDevice).ConnectionAdoNet.ExecuteNonQuery(sqlScript);
                }
                catch(Exception ex)
                {
                    Logger.LogException(ex);
                }

                //**************************************************************
                // Update BRAVOVELClearingsitzung Tabelle 
                //**************************************************************

                sqlScript = "IF NOT EXISTS(SELECT sysobjects.type, sysobjects.name, syscolumns.name\r\n" +
                         "                         FROM sysobjects INNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n" +
                         "                          WHERE(sysobjects.type = 'U') AND(sysobjects.name = N'BRAVOVELClearingSitzungen')\r\n" +
                         "                          AND(syscolumns.name = N'SitzungsName'))\r\n" +
                         "                          BEGIN\r\n" +
                         "                          ALTER TABLE BRAVOVELClearingSitzungen ADD SitzungsName varchar(50)\r\n" +
                         "                          END";


                // Each guarded script above and below looks up the user table (sysobjects type
                // 'U') joined to its columns and runs the ALTER only when the named column is
                // missing, so the steps can run on every login without failing on a second run.
                Logger.LogInformation("2 Anlage BRAVOVELClearing Sitzungen");

                (Mandant.MainDevice as GenericDevice).ConnectionAdoNet.ExecuteNonQuery(sqlScript);


                //**************************************************************
                // Update BRAVOVELBuchungsautomat Tabelle 
                //**************************************************************
                sqlScript = "IF NOT EXISTS(SELECT sysobjects.type, sysobjects.name, syscolumns.name\r\n" +
                                " FROM sysobjects INNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n" +
                                " WHERE(sysobjects.type = 'U') AND(sysobjects.name = N'BRAVOVELBuchungsautomat')\r\n" +
                                                  " AND(syscolumns.name = N'Referenz'))\r\n" +
                                                  " BEGIN\r\n" +
                                                  " ALTER TABLE dbo.BRAVOVELBuchungsautomat ADD Referenz varchar(27) NULL\r\n" +
                                                  " END";


                Logger.LogInformation("3 BRAVOVELBuchungsautomat");

                (Mandant.MainDevice as GenericDevice).ConnectionAdoNet.ExecuteNonQuery(sqlScript);


                // The guard tests only Steuerart; the other four tax columns are added in the same
                // block and are not checked separately.
                sqlScript = "IF NOT EXISTS(SELECT sysobjects.type, sysobjects.name, syscolumns.name\r\n" +
                                " FROM sysobjects INNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n" +
                                " WHERE(sysobjects.type = 'U') AND(sysobjects.name = N'BRAVOVELBuchungsautomat')\r\n" +
                                                  " AND(syscolumns.name = N'Steuerart'))\r\n" +
                                                  " BEGIN\r\n" +
                                                  " ALTER TABLE dbo.BRAVOVELBuchungsautomat ADD Steuerart varchar(2) NULL\r\n" +
								  " ALTER TABLE dbo.BRAVOVELBuchungsautomat ADD Steuercode smallint NULL\r\n" +
								  " ALTER TABLE dbo.BRAVOVELBuchungsautomat ADD Steuerberechnung smallint NULL\r\n" +
								  " ALTER TABLE dbo.BRAVOVELBuchungsautomat ADD Steuersatz smallint NULL\r\n" +
								  " ALTER TABLE dbo.BRAVOVELBuchungsautomat ADD Steuerbetrag money NULL\r\n" +
                                  " END";


                Logger.LogInformation("4 BRAVOVELBuchungsautomat Steuer-Felder");

                (Mandant.MainDevice as GenericDevice).ConnectionAdoNet.ExecuteNonQuery(sqlScript);


                // Buchungsdatum is added as nullable, so the ALTER succeeds on tables that already
                // hold rows.
                sqlScript = "IF NOT EXISTS(SELECT sysobjects.type, sysobjects.name, syscolumns.name\r\n" +
                                " FROM sysobjects INNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n" +
                                " WHERE(sysobjects.type = 'U') AND(sysobjects.name = N'BRAVOVELBuchungsautomat')\r\n" +
                                                  " AND(syscolumns.name = N'Buchungsdatum'))\r\n" +
                              " BEGIN\r\n" +
                                 " ALTER TABLE dbo.BRAVOVELBuchungsautomat ADD Buchungsdatum datetime NULL\r\n" +
                              " END";


                Logger.LogInformation("4 BRAVOVELBuchungsautomat Steuer-Felder");

                (Mandant.MainDevice as GenericDevice).ConnectionAdoNet.ExecuteNonQuery(sqlScript);


                // Here the guard has no column condition: the join matches as soon as the table
                // has any column, so the block creates BRAVOVELAppConfig only when the table does
                // not exist. Its key combines the identity ID with Mandant.
                sqlScript = "IF NOT EXISTS(SELECT sysobjects.type, sysobjects.name, syscolumns.name\r\n" +
                                " FROM sysobjects INNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n" +
                                " WHERE(sysobjects.type = 'U') AND(sysobjects.name = N'BRAVOVELAppConfig')\r\n" +
                                                  ")\r\n" +
                                  "BEGIN\r\n"+

                                  @"CREATE TABLE [dbo].[BRAVOVELAppConfig](
                                 [ID] [int] IDENTITY(1,1) NOT NULL,
                                 [Mandant] [int] NOT NULL,
                                 [Token] [varchar](50) NOT NULL,
                                 [Property] [varchar](64) NOT NULL,
                                 [Value] [varchar](max) NULL,
                                 [Country] [smallint] NULL,
                                 [Option] [smallint] NULL,
                                 [Version] [int] NULL,
                                 [Timestamp] [timestamp] NOT NULL

                                 CONSTRAINT [PK_BRAVOVELAppConfig] PRIMARY KEY CLUSTERED 
                                (
                                 [ID] ASC,
                                 [Mandant] ASC
                                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                                ) ON [PRIMARY]
                                END";


                Logger.LogInformation("4 Anlage BRAVOVELAppConfig");

                (Mandant.MainDevice as GenericDevice).ConnectionAdoNet.ExecuteNonQuery(sqlScript);


                BasicTools bas = new BasicTools(Mandant);

                Logger.LogInformation("Init BasicTools");

                Logger.LogInformation("Ende LogIn");

                // A Mandant id of zero or less counts as a failed login even though no exception
                // occurred.
                return Mandant.Id > 0;
            }
            catch(Exception ex)
            {
                Logger.LogException(ex, "Manager.OLLogin");

                return false;
            }
        }

        /// <summary>
        /// Disposes the Mandant, then closes and disposes the session; without a prior LogIn the
        /// first call throws on null, which is logged and returns false.
        /// </summary>
        public static bool OLLogout()
        {
            try
            {
                Mandant.Dispose();
                session.Close();
                session.Dispose();

                // Reached only when all three release calls succeed; if one throws, both fields
                // keep their references. DBConnection is not touched here.
                Mandant = null;
                session = null;

                return true;
            }
            catch(Exception ex)
            {
                Logger.LogException(ex, "Manager.OLLogout");

                return false;
            }
        }
    }
}
