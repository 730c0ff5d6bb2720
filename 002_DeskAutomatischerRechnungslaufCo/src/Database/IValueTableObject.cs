/*
 * A common shape for value-table records: id, mandant, designation, active flag and memo, each
 * marked JsonIgnore so Newtonsoft.Json leaves it out.
 */
using Newtonsoft.Json;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
    public interface IValueTableObject
    {
        [JsonIgnore]
        int Id { get; set; }
        [JsonIgnore]
        short Mandant { get; set; }
        [JsonIgnore]
        string Designation { get; set; }
        [JsonIgnore]
        bool Active { get; set; }
        [JsonIgnore]
        string Memo { get; set; }
    }
}
