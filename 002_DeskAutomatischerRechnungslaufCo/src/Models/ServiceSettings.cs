/*
 * Bundles login, print and mail settings with log retention and a service name. The nested objects
 * start non-null, so a fresh instance passes IsFilled.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    public class ServiceSettings
    {
        public SageLoginSettings LoginSettings { get; set; } = new SageLoginSettings();
        
        public SagePrintSettings PrintSettings { get; set; } = new SagePrintSettings();

        public int DaysToKeepLogEntries { get; set; }

        public MailSettings MailSettings { get; set; } = new MailSettings();

		public string WindowsServiceName { get; set; } = "Desk.AutomatischerRechnungslauf.Service";

        /// <summary>
        /// Checks for nulls only and does not call MailSettings.IsValid.
        /// </summary>
        public bool IsFilled()
        {
            if (LoginSettings == null || PrintSettings == null || MailSettings == null) return false;

            return true;
        }
    }
}
