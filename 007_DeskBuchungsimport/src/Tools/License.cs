/*
 * Fetches the product licence once per call from the licence service and keeps it in a static
 * property. Missing settings, an unreachable server or any exception leave LicInformation null and
 * only produce a log entry.
 */
using desk.LicensingSystem;
using System;

namespace Desk.Buchungsimport.Tools
{
    /// <summary>
    /// Lizenz des Buchungsimports vom Desk-Lizenzdienst. Features enthält die Namen der
    /// lizenzierten PlugIns; ohne erreichbaren Dienst bleibt LicInformation null.
    /// </summary>
    public static class License
    {
        private const string PRODUCT_NAME = "Desk.Buchungsimport";

        public static desk.LicensingSystem.License LicInformation { get; set; }

        public static void LoadLicInformation()
        {
            try
            {
                // The licence is reset first, so every early return or exception leaves null
                // rather than an older licence.
                LicInformation = null;
                if (!LicenseManager.HasSettings())
                {
                    Logger.LogInformation("Lizenz Server Einstellungen nicht gesetzt. Lizenz kann nicht validiert werden.");
                    return;
                }
                if (!LicenseManager.Ping())
                {
                    Logger.LogInformation("Der Lizenz-Server konnte nicht erreicht werden.");
                    return;
                }

                // If the product is not found, the licence is null.
                LicInformation = LicenseManager.GetProduct(PRODUCT_NAME)?.License;
                // true is logged only for a licence with Valid set, so a null licence logs false.
                Logger.LogInformation("Lizenz gültig: " + (LicInformation?.Valid == true));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, "License.LoadLicInformation");
            }
        }
    }
}
