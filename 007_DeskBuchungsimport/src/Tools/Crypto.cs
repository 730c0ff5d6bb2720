/*
 * Both methods pass the value unchanged to the EncryptString and DecryptString string extensions
 * from Desk.Essentials.
 */
using Desk.Essentials;

namespace Desk.Buchungsimport.Tools
{
    /// <summary>
    /// Verschlüsselung gespeicherter Anmeldedaten.
    /// </summary>
    public static class Crypto
    {
        public static string EncryptString(string value) => value.EncryptString();
        public static string DecryptString(string value) => value.DecryptString();
    }
}
