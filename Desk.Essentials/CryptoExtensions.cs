using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Desk.Essentials
{
    /// <summary>
    /// Symmetric encryption of settings values and files (AES-256-CBC, IV in front of the cipher
    /// text, Base64 text). Null and empty text stay as they are. The IV is derived from the text, so
    /// the same text always gives the same cipher text: callers store encrypted value names and
    /// look them up again by encrypting the name.
    /// </summary>
    public static class CryptoExtensions
    {
        #region Key

        private const string PASSPHRASE = "Desk.Essentials.CryptoExtensions";
        private static readonly byte[] SALT = Encoding.ASCII.GetBytes("Desk.Essentials");

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(PASSPHRASE, SALT, 1000))
                aes.Key = derive.GetBytes(32);
            return aes;
        }

        #endregion

        #region Strings

        public static string EncryptString(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            using (Aes aes = CreateAes())
            {
                byte[] plain = Encoding.UTF8.GetBytes(value);
                using (HMACSHA256 hmac = new HMACSHA256(aes.Key))
                {
                    byte[] iv = new byte[aes.BlockSize / 8];
                    Buffer.BlockCopy(hmac.ComputeHash(plain), 0, iv, 0, iv.Length);
                    aes.IV = iv;
                }
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        /// <summary>
        /// Inverse of <see cref="EncryptString"/>; text not made by it throws.
        /// </summary>
        public static string DecryptString(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            byte[] data = Convert.FromBase64String(value.Trim());
            using (Aes aes = CreateAes())
            {
                int ivLength = aes.BlockSize / 8;
                if (data.Length <= ivLength)
                    throw new CryptographicException("Invalid encrypted value");

                byte[] iv = new byte[ivLength];
                Buffer.BlockCopy(data, 0, iv, 0, ivLength);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        #endregion

        #region Files

        /// <summary>
        /// Encrypts the text file at <paramref name="path"/> in place.
        /// </summary>
        public static void EncryptFile(this string path)
        {
            File.WriteAllText(path, File.ReadAllText(path).EncryptString());
        }

        /// <summary>
        /// Decrypts the file at <paramref name="path"/> in place.
        /// </summary>
        public static void DecryptFile(this string path)
        {
            File.WriteAllText(path, File.ReadAllText(path).DecryptString(), new UTF8Encoding(false));
        }

        #endregion
    }
}
