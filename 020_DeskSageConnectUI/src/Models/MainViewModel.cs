using System;
using System.Collections.Generic;

namespace Desk.SageConnect.UI.Models
{
    /// <summary>
    /// Representation model of the main window: title, system and licence texts and the menu
    /// entries of the loaded plug-ins.
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        #region EVENTS

        public event EventHandler PluginsLoaded;

        #endregion

        #region PROPERTIES

        public string Title { get; set; }

        public string SystemText { get; set; }

        public string LizenzText { get; set; }

        public string SageNummer { get; set; }

        public List<MenuWrapper> Menu { get; set; }

        #endregion

        #region METHODS

        public void RaisePluginsLoaded()
        {
            PluginsLoaded?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
