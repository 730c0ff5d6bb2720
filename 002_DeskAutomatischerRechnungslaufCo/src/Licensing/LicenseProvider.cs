/*
 * Checks the product license in three steps and stops at the first failure: license settings are
 * present, the license service answers, and the product name has a valid license.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Licensing
{
    using global::desk.LicensingSystem;


    public static class LicenseProvider
    {
        private const string PRODUCT_NAME = "Desk.AutomatischerRechnungslauf";

        /// <summary>
        /// Check, if the application is licensed
        /// </summary>
        /// <returns>true, if the application is licensed, otherwise false</returns>
        public static bool IsLicensed(out string info)
        {
            try
            {
                if (LicenseManager.HasSettings() == false)
                {
                    info = "No license settings available.";
                    return false;
                }

                if (LicenseManager.Ping() == false)
                {
                    info = "License service not reachable.";
                    return false;
                }

                Product product = LicenseManager.GetProduct(PRODUCT_NAME);
                // A missing product, a missing license and a Valid that is not true all count as
                // invalid.
                if (product?.License?.Valid != true)
                {
                    info = "Invalid license";
                    return false;
                }

                info = "License valid.";
                return true;
            }
            catch
            {
                info = "Failed to validate license.";
                return false;
            }
        }
    }
}
