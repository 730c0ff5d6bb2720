using System.Globalization;
using System.Resources;

namespace Localization
{
    /// <summary>
    /// Texts of the selection form by number, looked up in the program's resources "Localization.ResourceText".
    /// </summary>
    internal static class ResourceText
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Localization.ResourceText", typeof(ResourceText).Assembly);

        /// <summary>
        /// The text stored under the number; null when the resources do not hold it.
        /// </summary>
        internal static string wS9mwycxVv(int id)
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
