/*
 * Public fields hold one job's data; UhrzeitAb, UhrzeitBis, Intervall and TageString stay unparsed
 * strings.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Models.Service
{
    public class DatabaseJob
    {
        public string UhrzeitAb;
        public string UhrzeitBis;
        public string Intervall;
        public int? Tag;
        public int Id;
        public string TageString;
    }
}
