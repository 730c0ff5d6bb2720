/*
 * Route definitions for the REST service. RouteBase keeps the allowed customer Ids as a list, and
 * CustomerAllowedList maps that list to and from a comma-separated string; both are excluded from
 * JSON. ExportRoute adds query data and compares routes only by an internal Guid. RouteBase2
 * stores plugin settings as a JSON string and can copy its fields to or from another instance.
 */
using Desk.Essentials;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Core.Rest
{
    public class RouteBase
    {
        public int Id { get; set; }
        public bool Active { get; set; }
        public Guid MetaID { get; set; }
        public string Route { get; set; }
        [JsonIgnore]
        public List<int> CustomerAllowed { get; set; }
        [JsonIgnore]
        public string CustomerAllowedList
        {
            get
            {
                // A null or empty list gives an empty string, and a list of 3 and 7 gives "3,7".
                if(CustomerAllowed != null && CustomerAllowed.Any())
                {
                    return string.Join(",", CustomerAllowed);
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Setting always replaces the list, so a null or blank value leaves an empty list
                // rather than null.
                CustomerAllowed = new List<int>();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    foreach (var item in value.Split(','))
                    {
                        int add;
                        if (int.TryParse(item.Trim(), out add))
                        {
                            CustomerAllowed.Add(add);
                        }
                        else if (!string.IsNullOrWhiteSpace(item))
                        {
                            // If an item is not a plain number, its last space-separated word is
                            // tried, so "Customer 12" adds 12. Items that fail both parses are
                            // dropped.
                            var tmp = item.Split(' ').Last();
                            if(int.TryParse(tmp.Trim(), out int add2))
                            {
                                CustomerAllowed.Add(add2);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A new Guid is created for each instance. Two ExportRoutes with identical content are
        /// equal only if they carry the same ID.
        /// </summary>
        internal Guid ID { get; set; } = Guid.NewGuid();
        public string Name { get; set; } = "Neue Route";
        public Guid PluginId { get; set; } = Guid.Empty;
        public string PluginSettings { get; set; } = string.Empty;
        public override string ToString()
        {
            return Name + " => " + Route;
        }
    }
    public class ExportRoute : RouteBase
    {
        public ExportType Type { get; set; }
        public string Query { get; set; }
        public List<Parameter> QueryParameter { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is ExportRoute other)
            {
                return Equals(this.ID, other.ID);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash depends only on ID, which keeps it consistent with Equals.
            return 1213502048 + ID.GetHashCode();
        }
    }

    public class RouteBase2
    {
        public int Id { get; set; }
        public bool Active { get; set; }
        public int Type { get; set; } = 1;
        public string Name { get; set; } = "Neue Route";
        public string Route { get; set; } = "/api/";
        public Grapevine.Shared.HttpMethod Method { get; set; }
        public Guid? PluginId { get; set; }
        public string Info { get; set; }
        public string Settings { get; set; }

        /// <summary>
        /// Missing, blank or unparseable Settings give a new default T rather than an exception.
        /// </summary>
        public T GetSettingsJson<T>() where T: class, new()
        {
            if (!string.IsNullOrWhiteSpace(Settings))
            {
                try
                {
                    return Settings.DeserializeJson<T>();
                }
                catch (Exception)
                {
                }
            }
            return new T();
        }
        public void SetSettingsJson<T>(T obj) where T : class, new()
        {
            // Null clears Settings to empty, which GetSettingsJson then reads back as a default T.
            Settings = (obj != null) ? obj.SerializeJson() : string.Empty;
        }
        /// <summary>
        /// Copies all nine properties, Id included.
        /// </summary>
        public RouteBase2 Copy()
        {
            return new RouteBase2()
            {
                Active = this.Active,
                Id = this.Id,
                Info = this.Info,
                Method = this.Method,
                Name = this.Name,
                PluginId = this.PluginId,
                Route = this.Route,
                Settings = this.Settings,
                Type = this.Type,
            };
        }
        public void CopyFrom(RouteBase2 obj)
        {
            // A null source leaves this object unchanged.
            if (obj != null)
            {
                this.Active = obj.Active;
                this.Id = obj.Id;
                this.Info = obj.Info;
                this.Method = obj.Method;
                this.Name = obj.Name;
                this.PluginId =obj.PluginId;
                this.Route = obj.Route;
                this.Settings = obj.Settings;
                this.Type = obj.Type;
            }
        }
    }
}
