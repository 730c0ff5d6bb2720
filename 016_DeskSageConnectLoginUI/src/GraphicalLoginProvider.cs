/*
 * Shows a modal LoginView dialog and returns the framework it produced, plus its login settings in
 * the overload, only when the user confirms with OK.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Login.UI
{
    /// <summary>
    /// Public login provider.
    /// </summary>
    public class GraphicalLoginProvider
    {
        /// <summary>
        /// Login method.
        /// </summary>
        /// <param name="log">Log.</param>
        /// <returns></returns>
        public static IFramework Login(ILogProvider log,bool withPassword=false)
        {
            using (var form = new LoginView(log: log,withPassword))
            {
                // Any other result, such as Cancel or closing the window, falls through to the
                // null return once the form is disposed.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return form.Framework;
                }
            }

            return null;
        }

        /// <summary>
        /// Login with settings.
        /// </summary>
        /// <param name="log"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static (IFramework framework,LoginSettings login) Login(ILogProvider log,LoginSettings settings,bool withPassword=false)
        {
            using (var form = new LoginView(log: log, settings,withPassword))
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Both values are read inside the using block, before the form is disposed.
                    return (form.Framework,form.Login);
                }
            }

            // Both tuple elements are null when the dialog isn't confirmed, so callers must check
            // framework.
            return (null,null);
        }
    }
}
