using System.Security.Cryptography;
using System.Text;

namespace Desk.Essentials
{
    public static class StringExtensions
    {
        #region Text

        /// <summary>
        /// The first <paramref name="length"/> characters; a shorter text is returned whole.
        /// </summary>
        public static string Left(this string value, int length)
        {
            if (value == null || value.Length <= length)
                return value;

            return value.Substring(0, length < 0 ? 0 : length);
        }

        /// <summary>
        /// True when the text is neither null, empty nor only white space.
        /// </summary>
        public static bool IsFilled(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        #endregion

        #region Hash

        /// <summary>
        /// MD5 of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string ToMD5Hash(this string value)
        {
            if (value == null)
                return null;

            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        #endregion
    }
}
