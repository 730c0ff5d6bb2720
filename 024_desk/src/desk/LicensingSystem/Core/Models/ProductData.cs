/*
 * Pairs a product's name and title with its LicenseData and full feature list for JSON. Title and
 * AllFeatures are left out when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace desk.LicensingSystem.Core.Models
{

    public class ProductData
    {
        public string Name { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(null)]
        public string Title { get; set; }

        public LicenseData License { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<string> AllFeatures { get; set; }
    }
}
