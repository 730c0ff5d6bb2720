/*
 * Maps a DocumentType to an EntryType by its numeric value: strictly between 4000 and 4100 gives
 * Verkauf, strictly between 4100 and 4200 gives Einkauf, and anything else, 4100 included, gives
 * None.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core
{
    public static class MiscExtensions
    {
        public static EntryType ToEntryType(this DocumentType type)
        {
            int val = System.Convert.ToInt32(type);
            if (val > 4000 && val < 4100)
            {
                return EntryType.Verkauf;
            }
            else if (val > 4100 && val < 4200)
            {
                return EntryType.Einkauf;
            }

            return EntryType.None;
        }
    }
}
