namespace desk.LicensingSystem.Core.Utility
{
    public static class StringUtility
    {
        /// <summary>
        /// Lower-cases the first letter, so "CustomerId" and "customerId" give the same name.
        /// </summary>
        public static string ToCamelCase(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            return char.ToLowerInvariant(value[0]) + value.Substring(1);
        }
    }
}
