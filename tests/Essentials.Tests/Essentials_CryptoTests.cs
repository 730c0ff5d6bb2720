/*
 * Checks the string and file cipher extensions: a string encrypts to different text, decrypts back
 * to itself and encrypts to the same cipher each time, null passes through as null both ways, and
 * a file encrypted in place hides its text until it is decrypted in place. The file test uses a
 * unique temp path and deletes it in finally, even when an assertion fails.
 */
using System;
using System.IO;
using Desk.Essentials;
using Xunit;

namespace Essentials.Tests
{
    public class Essentials_CryptoTests
    {
        [Fact]
        public void EncryptString_DecryptString_AreInverse()
        {
            string cipher = "Passwort äöü 123".EncryptString();

            Assert.NotEqual("Passwort äöü 123", cipher);
            Assert.Equal("Passwort äöü 123", cipher.DecryptString());
            // Encrypted value names are looked up again by encrypting the name.
            Assert.Equal(cipher, "Passwort äöü 123".EncryptString());
            Assert.Null(((string)null).EncryptString());
            Assert.Null(CryptoExtensions.DecryptString(null));
        }

        [Fact]
        public void EncryptFile_DecryptFile_RestoreTheFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".scmd");
            try
            {
                File.WriteAllText(path, "{\"Key\":\"Wert\"}");

                path.EncryptFile();
                Assert.DoesNotContain("Wert", File.ReadAllText(path));

                path.DecryptFile();
                Assert.Equal("{\"Key\":\"Wert\"}", File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
