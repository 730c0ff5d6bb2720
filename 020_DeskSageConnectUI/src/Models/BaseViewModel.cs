using System;

namespace Desk.SageConnect.UI.Models
{
    /// <summary>
    /// Base of the representation models: the view listens to DataChanged and reads the model
    /// again when the presenter raises it.
    /// </summary>
    public class BaseViewModel
    {
        #region EVENTS

        public event EventHandler DataChanged;

        #endregion

        #region CTOR

        public BaseViewModel()
        {
        }

        #endregion

        #region METHODS

        public void RaiseDataChanged()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
