namespace desk.LicensingSystem.Core
{
    public static class StringHelper
    {
        /// <summary>
        /// Returns null for null, empty or whitespace-only text, otherwise the text itself.
        /// </summary>
        public static string NullIf(this string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }
    }
}
