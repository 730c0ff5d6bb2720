/*
 * Carries the Database, Username, Password and MandantId values as one settings object.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    public class SageLoginSettings
    {
        public string Database { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public short MandantId { get; set; }
    }
}
