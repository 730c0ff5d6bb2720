using System.Collections.Generic;

namespace desk.LicensingSystem
{
    /// <summary>
    /// A product as the licensing service returns it (/api/license): its licence and the full list
    /// of features.
    /// </summary>
    public class Product
    {
        public License License { get; set; }

        public List<string> AllFeatures { get; set; }
    }
}
