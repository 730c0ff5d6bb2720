using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.UI.Models
{
    /// <summary>
    /// One menu entry of the main window: a menu item together with the plug-in that brings it.
    /// The licence is checked by its name.
    /// </summary>
    public class MenuWrapper
    {
        #region CTOR

        public static MenuWrapper Create(ISageConnectMenuItem item, ISageConnectPlugin plugin)
        {
            return new MenuWrapper(item, plugin);
        }

        private MenuWrapper(ISageConnectMenuItem item, ISageConnectPlugin plugin)
        {
            MenuItem = item;
            Plugin = plugin;
        }

        #endregion

        #region PROPERTIES

        public ISageConnectMenuItem MenuItem { get; }

        public ISageConnectPlugin Plugin { get; }

        public string Name => MenuItem.Name;

        public string NameAlphabetical => MenuItem.NameAlphabetical;

        /// <summary>
        /// Licensed entry?
        /// </summary>
        public bool IsValid { get; set; }

        #endregion
    }
}
