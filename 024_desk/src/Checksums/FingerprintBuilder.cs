using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Checksums
{
    /// <summary>
    /// SHA-256 fingerprint over the appended values in their order. Each value is written with
    /// its kind and length, so neither a changed value nor a shifted boundary between two values
    /// gives the same hash; null differs from an empty text.
    /// </summary>
    public class FingerprintBuilder
    {
        private readonly StringBuilder _values = new StringBuilder();

        public void AppendText(string value)
        {
            this.Append("T", value);
        }

        public void AppendDate(DateTime? value)
        {
            this.Append("D", value?.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture));
        }

        public void AppendInt(int value)
        {
            this.Append("I", value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Hash of everything appended so far, as lower-case hex.
        /// </summary>
        public string GetHash()
        {
            return this.ComputeHash(false);
        }

        /// <summary>
        /// Hash of everything appended so far; with reset the builder starts empty afterwards.
        /// </summary>
        public string ComputeHash(bool reset)
        {
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(this._values.ToString()));

            if (reset)
                this._values.Clear();

            var sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        private void Append(string kind, string value)
        {
            this._values.Append(kind);
            if (value == null)
                this._values.Append("-;");
            else
                this._values.Append(value.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(value).Append(';');
        }
    }
}
