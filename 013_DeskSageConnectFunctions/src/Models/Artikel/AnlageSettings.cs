/*
 * Holds mutable settings: a template number and variant id, a prefix, and a new-number start and
 * key that have defaults.
 */
namespace Desk.SageConnect.Functions.Models.Artikel
{
    public class AnlageSettings
    {
        public string TemplateNumber { get; set; }
        public int TemplateVariantId { get; set; }
        public string Prefix { get; set; }
        public long NewNumberStart { get; set; } = 10000000;
        public string NewNumberKey { get; set; } = "Default";
    }
}
