using System.Globalization;
using System.Resources;

namespace Messages
{
    /// <summary>
    /// Texts of the main window by number, looked up in the program's resources "Messages.LocalizedText".
    /// </summary>
    internal static class LocalizedText
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Messages.LocalizedText", typeof(LocalizedText).Assembly);

        /// <summary>
        /// The text stored under the number; null when the resources do not hold it.
        /// </summary>
        internal static string Get(int id)
        {
            try
            {
                return resourceManager.GetString(id.ToString(CultureInfo.InvariantCulture));
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
