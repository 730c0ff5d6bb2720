/*
 * Carries an application server endpoint and a default report name.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    public class SagePrintSettings
    {
        public string ApplicationServerEndpoint { get; set; }

        public string DefaultReport { get; set; }
    }
}
