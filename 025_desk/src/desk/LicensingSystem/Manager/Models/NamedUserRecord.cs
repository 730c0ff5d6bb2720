namespace desk.LicensingSystem.Manager.Models
{
    /// <summary>
    /// One user of a named-user import: the user's name and the type (source) it was listed under.
    /// </summary>
    public class NamedUserRecord
    {
        public string Name { get; set; }

        public string Source { get; set; }
    }
}
