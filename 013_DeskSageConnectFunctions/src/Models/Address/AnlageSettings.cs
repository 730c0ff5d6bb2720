/*
 * Settings for creating a customer: which template account to copy for domestic, EU and
 * third-country customers, and how new account numbers are built and counted.
 */
using Sagede.OfficeLine.Engine;

namespace Desk.SageConnect.Functions.Models.Address
{
    public class AnlageSettings
    {
        public string TemplateNumberInland { get; set; }

        public string TemplateNumberEUOUSTId { get; set; }
        public string TemplateNumberEUMUstId { get; set; }

        public string TemplateNumber3RD { get; set; }

        public long KtoStart { get; set; }
        public string KtoPrefix { get; set; }

        public string NewNumberKey { get; set; } = "Desk.SageConnect.Kundenanlage";
    }

}
