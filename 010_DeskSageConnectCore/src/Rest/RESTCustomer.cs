/*
 * A REST client account with credentials, an active flag, a filter and the list of route IDs it
 * may call. Equals and GetHashCode use only Id. SettingsAllowed is excluded from JSON.
 * SettingsList converts it to and from a comma-separated string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Core.Rest
{
    public class RESTCustomer
    {
        public int Id { get; set; }
        public string Designation { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Active { get; set; }
        public string Filter { get; set; }

        [JsonIgnore]
        public List<int> SettingsAllowed { get; set; }
        [JsonIgnore]
        public string SettingsList
        {
            get
            {
                // Example: [1, 7] gives "1,7"; a null or empty list gives an empty string.
                if (SettingsAllowed != null && SettingsAllowed.Any())
                {
                    return string.Join(",", SettingsAllowed);
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // The setter always replaces the list, so empty input leaves an empty list rather
                // than null.
                SettingsAllowed = new List<int>();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    foreach (string s in value.Split(','))
                    {
                        if (int.TryParse(s.Trim(), out var i))
                        {
                            SettingsAllowed.Add(i);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(s))
                            {
                                // If a trimmed piece is not a number, its last space-separated
                                // word is tried instead. So "1, Route 7, x" gives [1, 7], and "x"
                                // is dropped.
                                string val = s.Split(' ').Last();
                                if (int.TryParse(val.Trim(), out var i2))
                                {
                                    SettingsAllowed.Add(i2);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Zugriff auf templates, AUfrufe, exporte
        /// </summary>
        [JsonIgnore]
        public bool Zugriff { get; set; }

        public override bool Equals(object obj)
        {
            return obj is RESTCustomer customer &&
                   Id == customer.Id;
        }

        public override int GetHashCode()
        {
            return 2108858624 + Id.GetHashCode();
        }
    }
}
