/*
 * Base class for presenters: it holds the framework and the log, and shows a wait overlay over a
 * control. ShowWaiter and HideWaiter work as a pair around one handle. A second ShowWaiter call
 * while the overlay is open does nothing, and HideWaiter with no overlay open is a no-op.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace Desk.SageConnect.UI.Presenter
{
    public class BasePresenter
    {
        #region MEMBERS

        protected Core.Contracts.IFramework _framework;
        protected Core.Contracts.ILogProvider _log;
        private IOverlaySplashScreenHandle _handle;

        #endregion

        #region CTOR

        public BasePresenter(Core.Contracts.IFramework framework, Core.Contracts.ILogProvider log)
        {
            _framework = framework;
            _log = log;
        }

        #endregion

        #region METHODS

        protected void ShowWaiter(System.Windows.Forms.Control owner)
        {
            if (_handle == null)
            {
                _log.Debug($"Show Overlayform form '{owner.Name}'");
                _handle = SplashScreenManager.ShowOverlayForm(owner);
            }
        }

        protected void HideWaiter()
        {
            if (_handle != null)
            {
                _log.Debug("Hide Overlayform");
                _handle.Close();
                // Clearing the handle lets the next ShowWaiter call open a new overlay.
                _handle = null;
            }
        }

        #endregion
    }
}
