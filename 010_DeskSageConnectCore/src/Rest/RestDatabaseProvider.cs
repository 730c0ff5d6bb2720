/*
 * Reads and writes the REST service configuration of the current Mandant in SQL tables: export and
 * import route settings, the authentication-plugin settings and REST customers with their route
 * links. Each public method opens its own connection from the framework, runs parameterised
 * queries and disposes the connection; most queries are limited to _framework.MandantId. The
 * private helpers reuse the caller's open connection to read the customer/settings join table,
 * from the route side or from the customer side. One settings table holds every kind of row, told
 * apart by Type: 1 for export routes, 2 for import routes, 10001 for the plugin row, while
 * GetAllRouten reads Types 1 to 9999 as RouteBase2. The save methods write ids and default names
 * back onto the objects passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Rest
{
    /// <summary>
    /// The only instance state is the framework reference, which supplies both the connections and
    /// the Mandant id used to scope the queries.
    /// </summary>
    public class RestDatabaseProvider
    {
        private static bool _tableChecked;

        private readonly IFramework _framework;

        public RestDatabaseProvider(IFramework framework) => this._framework = framework;

        /// <summary>
        /// Public methods dispose the connection they get here at the end of their using block;
        /// GetAllowedCustomer and GetAllowedSettings take an already open connection instead of
        /// creating their own.
        /// </summary>
        private IDbConnection CreateConnection() => this._framework.CreateConnection();

        /// <summary>
        /// Loads every type-1 row of the current Mandant, active or not, and turns each into an
        /// ExportRoute. When the query yields null or no rows, the result is a list holding one
        /// default-constructed ExportRoute rather than an empty list, so callers always get at
        /// least one element.
        /// </summary>
        public List<ExportRoute> GetAllExportRoutes()
        {
            // The connection stays open while the rows are mapped, because GetAllowedCustomer runs
            // one more query on it for each row.
            using (IDbConnection con = this.CreateConnection())
            using (DataTable dt = con.GetQueryData("SELECT * FROM [DDGSC_RESTServiceSettings] WHERE [Type] = @Type AND [Mandant] = @Mandant", new Dictionary<string, object>
            {
                ["@Type"] = 1,
                ["@Mandant"] = this._framework.MandantId
            }))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<ExportRoute> list = new List<ExportRoute>();
                    foreach (DataRow dr in dt.AsEnumerable())
                    {
                        // Field<int> and Field<bool> throw on a DBNull value, so ID and Active
                        // must be filled for every row; Name and Settings may be null.
                        int id = dr.Field<int>("ID");
                        string name = dr.Field<string>("Name");
                        bool active = dr.Field<bool>("Active");
                        string set = dr.Field<string>("Settings");
                        // A blank Settings column gives a bare route built from the column values
                        // alone; otherwise the JSON holds the whole route as SaveExport serialized
                        // it.
                        if (string.IsNullOrWhiteSpace(set))
                            list.Add(new ExportRoute
                            {
                                Id = id,
                                Name = name,
                                Active = active,
                                CustomerAllowed = this.GetAllowedCustomer(con, id)
                            });
                        else
                        {
                            ExportRoute route = set.DeserializeJson<ExportRoute>();
                            // Column values override whatever the JSON holds. SaveExport
                            // serializes a new route before its insert returns an id, so that JSON
                            // carries Id 0 or lower while the ID column holds the real key, e.g.
                            // 12, and 12 is what ends up here.
                            route.Id = id;
                            route.Name = name;
                            route.Active = active;
                            // Customer links always come from the join table, never from the JSON
                            // copy, so the links SaveExport rebuilt are what is returned.
                            route.CustomerAllowed = this.GetAllowedCustomer(con, id);
                            list.Add(route);
                        }
                    }
                    if (list.Any())
                        return list;
                }
            }
            return new List<ExportRoute>() { new ExportRoute() };
        }

        /// <summary>
        /// Same mapping and same one-placeholder fallback as GetAllExportRoutes, but the query
        /// keeps only rows with Active = 1, so every route read from the database has Active true.
        /// </summary>
        public List<ExportRoute> GetActiveExportRoutes()
        {
            using (IDbConnection con = this.CreateConnection())
            using (DataTable dt = con.GetQueryData("SELECT * FROM [DDGSC_RESTServiceSettings] WHERE [Active] = 1 AND [Type] = @Type AND [Mandant] = @Mandant", new Dictionary<string, object>
            {
                ["@Type"] = 1,
                ["@Mandant"] = this._framework.MandantId
            }))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<ExportRoute> list = new List<ExportRoute>();
                    foreach (DataRow dr in dt.AsEnumerable())
                    {
                        int id = dr.Field<int>("ID");
                        string name = dr.Field<string>("Name");
                        bool active = dr.Field<bool>("Active");
                        string set = dr.Field<string>("Settings");
                        if (string.IsNullOrWhiteSpace(set))
                            list.Add(new ExportRoute
                            {
                                Id = id,
                                Name = name,
                                Active = active,
                                CustomerAllowed = this.GetAllowedCustomer(con, id)
                            });
                        else
                        {
                            ExportRoute route = set.DeserializeJson<ExportRoute>();
                            route.Id = id;
                            route.Name = name;
                            route.Active = active;
                            route.CustomerAllowed = this.GetAllowedCustomer(con, id);
                            list.Add(route);
                        }
                    }
                    if (list.Any())
                        return list;
                }
            }
            return new List<ExportRoute>() { new ExportRoute() };
        }

        /// <summary>
        /// Returns the customer ids linked to one settings row within the current Mandant;
        /// GetAllowedSettings reads the same table in the other direction.
        /// </summary>
        private List<int> GetAllowedCustomer(IDbConnection con, int id)
        {
            // Get customers assigned to the settings
            return con.GetSimpleList<int>("SELECT [CustomerId] FROM [DDGSC_RESTServiceCustomerToSettings] WHERE [SettingsId] = @SettingsId AND [Mandant] = @Mandant", new Dictionary<string, object> { ["@SettingsId"] = id, ["@Mandant"] = this._framework.MandantId });
        }

        /// <summary>
        /// Treats the given list as the complete set of export routes of the Mandant: ids above
        /// zero are updated, the rest inserted and given their new id, type-1 rows missing from the
        /// list are deleted, and each route's customer links are dropped and rebuilt from
        /// CustomerAllowed, so a null or empty CustomerAllowed leaves the route without links. With
        /// an empty list the loop never runs and nothing is deleted.
        /// </summary>
        public void SaveExport(List<ExportRoute> routes)
        {
            // deletequery is filled by string.Format with the Mandant id and the joined route ids
            // rather than by parameters, giving text such as "[ID] NOT IN (3, 7)"; the other
            // statements use parameters.
            string insertquery = "INSERT INTO [DDGSC_RESTServiceSettings] ([Mandant], [Type], [Active], [Name], [Settings]) OUTPUT inserted.ID VALUES (@Mandant, @Type, @Active, @Name, @Settings)",
                updatequery = "UPDATE [DDGSC_RESTServiceSettings] SET [Active] = @Active, [Name] = @Name, [Settings] = @Settings WHERE [ID] = @ID",
                deletequery = "DELETE FROM [DDGSC_RESTServiceSettings] WHERE [Type] = 1 AND [Mandant] = {0} AND [ID] NOT IN ({1})",
                assigninsertquery = "INSERT INTO [DDGSC_RESTServiceCustomerToSettings] ([CustomerId], [SettingsId], [Mandant]) VALUES (@CustomerId, @SettingsId, @Mandant)",
                assigndeletequery = "DELETE FROM [DDGSC_RESTServiceCustomerToSettings]  WHERE [SettingsId] = @SettingsId AND [Mandant] = @Mandant";
            using (IDbConnection con = this.CreateConnection())
            {
                foreach (ExportRoute route in routes)
                {
                    // A blank name is replaced by a fixed placeholder before saving, and the
                    // change stays on the caller's object.
                    if (string.IsNullOrWhiteSpace(route.Name))
                        route.Name = "Unbenannte Route";
                    // The update matches by ID alone and leaves Type and Mandant as they are; the
                    // insert uses OUTPUT inserted.ID, so ExecuteScalar returns the new key, which
                    // is written back to route.Id.
                    if (route.Id > 0)
                        con.ExecuteSQL(updatequery, new Dictionary<string, object>
                        {
                            ["@ID"] = route.Id,
                            ["@Active"] = route.Active,
                            ["@Name"] = route.Name,
                            ["@Settings"] = route.SerializeJson<ExportRoute>()
                        });
                    else
                        route.Id = con.ExecuteScalar<int>(insertquery, new Dictionary<string, object>
                        {
                            ["@Mandant"] = this._framework.MandantId,
                            ["@Type"] = 1,
                            ["@Active"] = route.Active,
                            ["@Name"] = route.Name,
                            ["@Settings"] = route.SerializeJson<ExportRoute>()
                        });
                    // Runs once per route inside the loop, each time with the ids as they stand at
                    // that moment. Example: for routes with ids 3 and 0, the first pass keeps
                    // type-1 rows in (3, 0); the second pass runs after the insert gave the new
                    // route id 7 and keeps rows in (3, 7). This statement touches only the
                    // settings table, not the join table.
                    con.ExecuteSQL(string.Format(deletequery, this._framework.MandantId, string.Join<int>(", ", routes.Select(c => c.Id))));

                    // Drop existing customer settings
                    con.ExecuteSQL(assigndeletequery, new Dictionary<string, object> { ["@CustomerId"] = 0, ["@SettingsId"] = route.Id, ["@Mandant"] = this._framework.MandantId });
                    //Assign customer settings
                    if (route.CustomerAllowed != null && route.CustomerAllowed.Any())
                        foreach (int c in route.CustomerAllowed)
                            // Assign new customer settings
                            con.ExecuteSQL(assigninsertquery, new Dictionary<string, object> { ["@CustomerId"] = c, ["@SettingsId"] = route.Id, ["@Mandant"] = this._framework.MandantId });
                }
            }
        }

        /// <summary>
        /// Deletes the row only when it is a type-1 row of the current Mandant, so an id that
        /// belongs to an import route or to another Mandant removes nothing. No statement here
        /// touches the join table.
        /// </summary>
        public void Delete(ExportRoute data)
        {
            string delquery = "DELETE FROM [DDGSC_RESTServiceSettings] WHERE [Type] = @Type AND [Mandant] = @Mandant AND [ID] = @ID";
            Dictionary<string, object> delProps = new Dictionary<string, object>();
            delProps.Add("@ID", data.Id);
            delProps.Add("@Type", 1);
            delProps.Add("@Mandant", this._framework.MandantId);
            using (IDbConnection con = this.CreateConnection())
            {
                con.ExecuteSQL(delquery, delProps);
            }
        }

        /// <summary>
        /// Maps id to name for every settings row of the Mandant with no Type filter, so export
        /// routes, import routes and the type-10001 plugin row all appear.
        /// </summary>
        public Dictionary<int, string> GetRoutenDictionary()
        {
            string query = @"SELECT [ID], [Name] 
                    FROM [DDGSC_RESTServiceSettings] 
                    WHERE [Mandant] = @Mandant";
            Dictionary<string, object> props = new Dictionary<string, object>
            {
                ["@Mandant"] = this._framework.MandantId
            };

            using (IDbConnection con = this.CreateConnection())
            {
                return con.GetDictionary<int, string>(query, props);
            }
        }

        /// <summary>
        /// Reads rows with Type from 1 to 9999 through GetList's column mapping, which leaves out
        /// the 10001 plugin row. Unlike the typed readers, it adds no placeholder and loads no
        /// customer links.
        /// </summary>
        public List<RouteBase2> GetAllRouten()
        {
            string query = "SELECT * FROM [DDGSC_RESTServiceSettings] WHERE [Type] > 0 AND [Type] < 10000 AND [Mandant] = @Mandant";
            Dictionary<string, object> props = new Dictionary<string, object> { ["@Mandant"] = this._framework.MandantId };
            using (IDbConnection con = this.CreateConnection())
                return con.GetList<RouteBase2>(query, props);
        }

        /// <summary>
        /// Import counterpart of GetAllExportRoutes: reads type-2 rows, lays ID, Name and Active
        /// from the columns over the JSON in Settings, loads the customer links, and falls back to
        /// a list holding one default ImportRoute.
        /// </summary>
        public List<ImportRoute> GetAllImportRoutes()
        {
            using (IDbConnection con = this.CreateConnection())
            using (DataTable dt = con.GetQueryData(
                "SELECT * FROM [DDGSC_RESTServiceSettings] WHERE [Type] = @Type AND [Mandant] = @Mandant",
                new Dictionary<string, object>
                {
                    ["@Type"] = 2,
                    ["@Mandant"] = this._framework.MandantId
                }))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<ImportRoute> list = new List<ImportRoute>();
                    foreach (DataRow dr in dt.AsEnumerable())
                    {
                        int id = dr.Field<int>("ID");
                        string name = dr.Field<string>("Name");
                        bool active = dr.Field<bool>("Active");
                        string set = dr.Field<string>("Settings");
                        if (string.IsNullOrWhiteSpace(set))
                            list.Add(new ImportRoute
                            {
                                Id = id,
                                Name = name,
                                Active = active,
                                CustomerAllowed = this.GetAllowedCustomer(con, id)
                            });
                        else
                        {
                            ImportRoute route = set.DeserializeJson<ImportRoute>();
                            route.Id = id;
                            route.Name = name;
                            route.Active = active;
                            route.CustomerAllowed = this.GetAllowedCustomer(con, id);
                            list.Add(route);
                        }
                    }
                    if (list.Any())
                        return list;
                }
            }
            return new List<ImportRoute>() { new ImportRoute() };
        }

        /// <summary>
        /// Inserts or updates one RouteBase2 with all its columns, including Route, Method,
        /// PluginId and Info, which SaveExport and SaveImport never write. Id 0 selects the insert;
        /// any other value, negative ones too, selects an update by ID. Returns the id, and after
        /// an insert route.Id holds the new key as well.
        /// </summary>
        public int SaveRoute(RouteBase2 route)
        {
            using (IDbConnection con = this.CreateConnection())
            {
                string query = "";
                // Both statements share this one parameter set; the insert leaves @ID unused.
                Dictionary<string, object> ps = new Dictionary<string, object>();
                ps.Add("@Mandant", this._framework.MandantId);
                ps.Add("@Type", route.Type);
                ps.Add("@Active", route.Active);
                ps.Add("@Name", route.Name);
                ps.Add("@Route", route.Route);
                ps.Add("@Method", (int)route.Method);
                ps.Add("@PluginId", route.PluginId);
                ps.Add("@Info", route.Info);
                // Settings is stored as given, whereas SaveExport and SaveImport serialize the
                // whole route into this column.
                ps.Add("@Settings", route.Settings);
                ps.Add("@ID", route.Id);

                // Insert
                if (route.Id == 0)
                {
                    // OUTPUT inserted.ID makes the insert return the generated key as a single
                    // value, which ExecuteScalar hands back.
                    query = @"INSERT INTO [DDGSC_RESTServiceSettings] ([Mandant], [Type], [Active], [Name], [Route], [Method], [PluginId], [Info], [Settings])
                    OUTPUT inserted.ID VALUES
                   (@Mandant, @Type, @Active, @Name, @Route, @Method, @PluginId, @Info, @Settings)";

                    route.Id = con.ExecuteScalar<int>(query, ps);
                }

                // Update
                else
                {
                    // The update also rewrites Mandant and Type, so changing route.Type moves an
                    // existing row to another kind of route.
                    query = @"UPDATE [DDGSC_RESTServiceSettings] SET 
                    [Mandant] = @Mandant, 
                    [Type] = @Type, 
                    [Active] = @Active, 
                    [Name] = @Name, 
                    [Route] = @Route, 
                    [Method] = @Method, 
                    [PluginId] = @PluginId, 
                    [Info] = @Info, 
                    [Settings] = @Settings
                    WHERE [ID] = @ID";
                    con.ExecuteSQL(query, ps);
                }
            }
            return route.Id;
        }

        /// <summary>
        /// Deletes by ID alone, with no Type or Mandant filter; for an Id of 0 or below the call is
        /// skipped and no connection is opened.
        /// </summary>
        public void DeleteRoute(RouteBase2 route)
        {
            if (route.Id > 0)
            using (IDbConnection con = this.CreateConnection())
                    con.ExecuteSQL( "DELETE FROM [DDGSC_RESTServiceSettings] WHERE [ID] = @ID", new Dictionary<string, object> { ["@ID"] = route.Id});
        }

        /// <summary>
        /// Same as GetAllImportRoutes but limited to rows with Active = 1; it still returns one
        /// placeholder ImportRoute when none match.
        /// </summary>
        public List<ImportRoute> GetActiveImportRoutes()
        {
            using (IDbConnection con = this.CreateConnection())
            using (DataTable dt = con.GetQueryData("SELECT * FROM [DDGSC_RESTServiceSettings] WHERE [Active] = 1 AND [Type] = @Type AND [Mandant] = @Mandant", new Dictionary<string, object>
            {
                ["@Type"] = 2,
                ["@Mandant"] = this._framework.MandantId
            }))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<ImportRoute> list = new List<ImportRoute>();
                    foreach (DataRow dr in dt.AsEnumerable())
                    {
                        int id = dr.Field<int>("ID");
                        string name = dr.Field<string>("Name");
                        bool active = dr.Field<bool>("Active");
                        string set = dr.Field<string>("Settings");
                        if (string.IsNullOrWhiteSpace(set))
                            list.Add(new ImportRoute
                            {
                                Id = id,
                                Name = name,
                                Active = active,
                                CustomerAllowed = this.GetAllowedCustomer(con, id)
                            });
                        else
                        {
                            ImportRoute route = set.DeserializeJson<ImportRoute>();
                            route.Id = id;
                            route.Name = name;
                            route.Active = active;
                            route.CustomerAllowed = this.GetAllowedCustomer(con, id);
                            list.Add(route);
                        }
                    }
                    if (list.Any())
                        return list;
                }
            }
            return new List<ImportRoute>() { new ImportRoute() };
        }

        /// <summary>
        /// Import counterpart of SaveExport using Type 2: update or insert each route, delete
        /// type-2 rows of the Mandant whose ids are not in the list, and rebuild each route's
        /// customer links, with the same in-place Id and Name changes and the same empty-list
        /// behaviour.
        /// </summary>
        public void SaveImport(List<ImportRoute> routes)
        {
            string insertquery = "INSERT INTO [DDGSC_RESTServiceSettings] ([Mandant], [Type], [Active], [Name], [Settings]) OUTPUT inserted.ID VALUES (@Mandant, @Type, @Active, @Name, @Settings)",
                updatequery = "UPDATE [DDGSC_RESTServiceSettings] SET [Active] = @Active, [Name] = @Name, [Settings] = @Settings WHERE [ID] = @ID",
                deletequery = "DELETE FROM [DDGSC_RESTServiceSettings] WHERE [Type] = 2 AND [Mandant] = {0} AND [ID] NOT IN ({1})",
                assigninsertquery = "INSERT INTO [DDGSC_RESTServiceCustomerToSettings] ([CustomerId], [SettingsId], [Mandant]) VALUES (@CustomerId, @SettingsId, @Mandant)",
                assigndeletequery = "DELETE FROM [DDGSC_RESTServiceCustomerToSettings]  WHERE [SettingsId] = @SettingsId AND [Mandant] = @Mandant";
            using (IDbConnection con = this.CreateConnection())
            {
                foreach (ImportRoute route in routes)
                {
                    if (string.IsNullOrWhiteSpace(route.Name))
                        route.Name = "Unbenannte Route";
                    if (route.Id > 0)
                        con.ExecuteSQL(updatequery, new Dictionary<string, object>
                        {
                            ["@ID"] = route.Id,
                            ["@Active"] = route.Active,
                            ["@Name"] = route.Name,
                            ["@Settings"] = route.SerializeJson<ImportRoute>()
                        });
                    else
                        route.Id = con.ExecuteScalar<int>(insertquery, new Dictionary<string, object>
                        {
                            ["@Mandant"] = this._framework.MandantId,
                            ["@Type"] = 2,
                            ["@Active"] = route.Active,
                            ["@Name"] = route.Name,
                            ["@Settings"] = route.SerializeJson<ImportRoute>()
                        });
                    // The id list is rebuilt on every pass, so a route still waiting for its
                    // insert appears with its current Id, 0 or below, until its own pass has run.
                    con.ExecuteSQL(string.Format(deletequery, this._framework.MandantId, string.Join<int>(", ", routes.Select(c => c.Id))));

                    // Drop existing customer settings
                    con.ExecuteSQL(assigndeletequery, new Dictionary<string, object> { ["@CustomerId"] = 0, ["@SettingsId"] = route.Id, ["@Mandant"] = this._framework.MandantId });
                    //Assign customer settings
                    if (route.CustomerAllowed != null && route.CustomerAllowed.Any())
                        foreach (int c in route.CustomerAllowed)
                            // Assign new customer settings
                            con.ExecuteSQL(assigninsertquery, new Dictionary<string, object> { ["@CustomerId"] = c, ["@SettingsId"] = route.Id, ["@Mandant"] = this._framework.MandantId });
                }
            }
        }

        /// <summary>
        /// Same guard as the export overload, but only rows of Type 2 within the current Mandant
        /// can be removed.
        /// </summary>
        public void Delete(ImportRoute data)
        {
            string delquery = "DELETE FROM [DDGSC_RESTServiceSettings] WHERE [Type] = @Type AND [Mandant] = @Mandant AND [ID] = @ID";
            Dictionary<string, object> delProps = new Dictionary<string, object>();
            delProps.Add("@ID", data.Id);
            delProps.Add("@Type", 2);
            delProps.Add("@Mandant", this._framework.MandantId);
            using (IDbConnection con = this.CreateConnection())
            {
                con.ExecuteSQL(delquery, delProps);
            }
        }

        /// <summary>
        /// Reads the Settings JSON of the Mandant's type-10001 row. A null or blank value, or JSON
        /// that parses to null, gives a new default object; a parsed object whose AllowedIds is
        /// null gets an empty list, so AllowedIds is never null on an object read from the
        /// database.
        /// </summary>
        public AllowedAuthenticationPlugins GetAllowedAuthenticationPlugins()
        {
            string query = "SELECT [Settings] FROM [DDGSC_RESTServiceSettings] WHERE [Type] = 10001 AND [Mandant] = @Mandant";
            Dictionary<string, object> props = new Dictionary<string, object> { ["@Mandant"] = this._framework.MandantId };
            using (IDbConnection con = this.CreateConnection())
            {
                string value = con.ExecuteScalar<string>(query, props);
                if (!string.IsNullOrWhiteSpace(value))
                {
                    AllowedAuthenticationPlugins auth = value.DeserializeJson<AllowedAuthenticationPlugins>();
                    if(auth != null && auth.AllowedIds == null)
                    {
                        auth.AllowedIds = new List<Guid>();
                        return auth;
                    }
                    else if(auth != null)
                    {
                        return auth;
                    }
                }
            }
            return new AllowedAuthenticationPlugins();
        }

        public void SaveAllowedAuthenticationPlugins(AllowedAuthenticationPlugins data)
        {
            string query = @"UPDATE [DDGSC_RESTServiceSettings] SET [Settings] = @Settings WHERE [Type] = 10001 AND [Mandant] = @Mandant
                      IF @@ROWCOUNT = 0
                        INSERT INTO [DDGSC_RESTServiceSettings] ([Mandant], [Type], [Active], [Name], [Settings]) VALUES (@Mandant, 10001, -1, 'AuthenticationPlugins', @Settings)";
            // The object is serialized once here, and the same @Settings value feeds whichever of
            // the two statements runs.
            Dictionary<string, object> ps = new Dictionary<string, object> { ["@Mandant"] = this._framework.MandantId, ["@Settings"] = data.SerializeJson<AllowedAuthenticationPlugins>() };
            using (IDbConnection con = this.CreateConnection())
            {
                con.ExecuteSQL(query, ps);
            }
        }

        /// <summary>
        /// Maps customer id to Designation for all customers of the Mandant, active or not.
        /// </summary>
        public Dictionary<int, string> GetCustomerDictionary()
        {
            string query = @"SELECT [ID], [Designation] 
                    FROM [DDGSC_RESTServiceCustomer] 
                    WHERE [Mandant] = @Mandant";
            Dictionary<string, object> props = new Dictionary<string, object>
            {
                ["@Mandant"] = this._framework.MandantId
            };

            using (IDbConnection con = this.CreateConnection())
            {
                return con.GetDictionary<int, string>(query, props);
            }
        }

        /// <summary>
        /// Looks a customer up by an exact UserName and Password match in SQL; returns null when
        /// nothing matches. Route links are loaded only for an active customer, so an inactive one
        /// is returned with SettingsAllowed as the class leaves it.
        /// </summary>
        public RESTCustomer GetCustomer(string user, string password)
        {
            string query = @"SELECT [Id], [Designation], [UserName], [Password], [Active], [Filter] FROM [DDGSC_RESTServiceCustomer] WHERE [Mandant] = @Mandant AND [UserName] = @UserName AND [Password] = @Password";
            Dictionary<string, object> props = new Dictionary<string, object>() { ["@Mandant"] = this._framework.MandantId, ["@UserName"] = user, ["@Password"] = password };
            using (IDbConnection con = this.CreateConnection())
            {
                // FirstOrDefault takes the first row of the list when several customers share the
                // same user name and password.
                RESTCustomer cust = con.GetList<RESTCustomer>(query, props).FirstOrDefault();
                if (cust != null && cust.Active)
                    cust.SettingsAllowed = this.GetAllowedSettings(con, cust.Id);
                return cust;
            }
        }

        /// <summary>
        /// Loads all customers of the Mandant with their route links, one join-table query per
        /// customer on the same connection; unlike GetCustomer it fills the links of inactive
        /// customers too.
        /// </summary>
        public List<RESTCustomer> GetAllCustomers()
        {
            string query = @"SELECT [Id], [Designation], [UserName], [Password], [Active], [Filter]  FROM [DDGSC_RESTServiceCustomer] WHERE [Mandant] = @Mandant";
            Dictionary<string, object> props = new Dictionary<string, object>() { ["@Mandant"] = this._framework.MandantId };
            using (IDbConnection con = this.CreateConnection())
            {
                List<RESTCustomer> cust = con.GetList<RESTCustomer>(query, props);
                foreach(RESTCustomer c in cust)
                {
                    c.SettingsAllowed = this.GetAllowedSettings(con, c.Id);
                }
                return cust;
            }
        }

        /// <summary>
        /// Returns the settings ids linked to one customer within the Mandant, the reverse of
        /// GetAllowedCustomer over the same table.
        /// </summary>
        private List<int> GetAllowedSettings(IDbConnection con, int id)
        {
            string query = @"SELECT [SettingsId] FROM [DDGSC_RESTServiceCustomerToSettings] WHERE [CustomerId] = @CustomerId AND [Mandant] = @Mandant";
            Dictionary<string, object> props = new Dictionary<string, object>() { ["@CustomerId"] = id, ["@Mandant"] = this._framework.MandantId };
            return con.GetSimpleList<int>(query, props);
        }

        /// <summary>
        /// Saves each customer in the list and replaces its route links; unlike SaveExport it
        /// deletes no customers that are missing from the list. New ids are written back onto the
        /// objects passed in.
        /// </summary>
        public void SaveCustomer(List<RESTCustomer> data)
        {
            Dictionary<string, object> props = new Dictionary<string, object>();
            string queryAssignDel = @"DELETE FROM [DDGSC_RESTServiceCustomerToSettings]  WHERE [CustomerId] = @CustomerId AND [Mandant] = @Mandant",
                queryInsert = @"INSERT INTO [DDGSC_RESTServiceCustomer] ([Designation], [UserName],[Mandant], [Active], [Password], [Filter]) 
                       OUTPUT inserted.Id
                       VALUES (@Designation, @UserName, @Mandant, @Active, @Password, @Filter)",
                queryUpdate = @"UPDATE [DDGSC_RESTServiceCustomer] 
                       SET [Designation] = @Designation, [UserName] = @UserName, [Password] = @Password, [Active] = @Active, [Filter] = @Filter
                       OUTPUT inserted.Id
                       WHERE [Id] = @Id",
                queryAssign = "INSERT INTO [DDGSC_RESTServiceCustomerToSettings] ([CustomerId], [SettingsId], [Mandant]) VALUES (@CustomerId, @SettingsId, @Mandant)";

            using (IDbConnection con = this.CreateConnection())
            {
                foreach (RESTCustomer c in data)
                {
                    // One parameter set serves both statements; the insert ignores @Id.
                    props = new Dictionary<string, object>() { ["@Id"] = c.Id, ["@Designation"] = c.Designation, ["@UserName"] = c.UserName, ["@Mandant"] = this._framework.MandantId, ["@Active"] = c.Active, ["@Password"] = c.Password, ["@Filter"] = c.Filter };
                    // Both the insert and the update end in OUTPUT inserted.Id, so one
                    // ExecuteScalar call returns the id on either path: an existing customer with
                    // Id 5 gets 5 back, a new one gets its generated key.
                    c.Id = con.ExecuteScalar<int>(c.Id > 0 ? queryUpdate : queryInsert, props);
                    // A new dictionary for the link statements, keyed by the id just returned, so
                    // a new customer's links point at its new row; the existing links are deleted
                    // first, so a null or empty SettingsAllowed leaves the customer without links.
                    props = new Dictionary<string, object>() { ["@CustomerId"] = c.Id, ["@SettingsId"] = 0, ["@Mandant"] = this._framework.MandantId };
                    // Drop existing customer settings
                    con.ExecuteSQL(queryAssignDel, props);
                    // Assign new customer settings
                    if (c.SettingsAllowed != null && c.SettingsAllowed.Any())
                        foreach (int r in c.SettingsAllowed)
                        {
                            // The same dictionary is reused and only @SettingsId changes: links
                            // [2, 9] give two inserts, with @SettingsId 2 and then 9.
                            props["@SettingsId"] = r;
                            con.ExecuteSQL(queryAssign, props);
                        }
                }
            } 
        }
    }
}
