/*
 * Abstract base implementing IValueTableObject with Id, Mandant, Designation, Active and Memo,
 * where identity rests on Id alone.
 */
using Desk.AutomatischerRechnungslauf.Core.Database;
namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    public abstract class ValueTableObject : IValueTableObject
    {
        /// <summary>
        /// Any two ValueTableObject subclasses with equal Id compare equal, even if their types
        /// differ. Null gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ValueTableObject && Id == ((ValueTableObject)obj).Id;
        }

        public int Id { get; set; }

        public short Mandant { get; set; }

        public string Designation { get; set; }

        public bool Active { get; set; }

        public string Memo { get; set; }

        public override int GetHashCode()
        {
            return 2108858624 + Id.GetHashCode();
        }
    }
}
