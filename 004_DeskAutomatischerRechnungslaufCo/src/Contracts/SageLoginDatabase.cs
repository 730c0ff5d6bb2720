/*
 * Describes a login database by name and description; its mandant map starts empty and is keyed by
 * short id.
 */
using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;

public class SageLoginDatabase
{
    public string DatabaseName { get; set; }
    public string Description { get; set; }
    public Dictionary<short, string> Mandantors { get; set; } = new Dictionary<short, string>();
}
