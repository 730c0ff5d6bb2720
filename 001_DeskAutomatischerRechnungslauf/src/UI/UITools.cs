/*
 * Wraps DevExpress wait dialogs. Static helpers show or close the default wait form and ask yes/no
 * questions. An instance keeps a single overlay over its parent and counts nested ShowWaiter
 * calls, so the overlay closes only when the matching last HideWaiter runs.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI
{
    internal class UITools
    {
        private readonly Form? _parentForm;
        private readonly Control? _parentControl;
        private IOverlaySplashScreenHandle? _handle;
        private int _counter;

        public static void ShowWaitForm(string Caption, string Text)
        {
            SplashScreenManager.ShowDefaultWaitForm(Caption, Text);
        }

        public static void CloseWaitForm()
        {
            try
            {
                SplashScreenManager.CloseDefaultSplashScreen();
            }
            catch
            {
                // nicht dramatisch, auch wenn kein wait-form offen ist
            }
        }

        public static bool AskYesNoDialog(string text, string title)
        {
            var result = XtraMessageBox.Show(
                text,
                title,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            // Any result other than Yes gives false.
            return result == DialogResult.Yes;
        }

        public bool AskYesNo(string text, string title)
        {
            return AskYesNoDialog(text, title);
        }

        public UITools(Form parent)
        {
            _parentControl = parent;
        }

        public UITools(Control parent)
        {
            _parentControl = parent;
        }

        /// <summary>
        /// Example: two calls in a row set the counter to 1 and then 2, while the overlay is
        /// created only on the first call.
        /// </summary>
        public void ShowWaiter()
        {
            if (_handle is null)
            {
                _handle = SplashScreenManager.ShowOverlayForm(_parentForm ?? _parentControl);
                _counter = 1;
            }
            else
            {
                _counter += 1;
            }
        }

        public void HideWaiter()
        {
            // Decrements before checking. After two ShowWaiter calls, the first HideWaiter leaves
            // 1 and keeps the overlay; the second reaches 0, then closes and releases it. An
            // unmatched call with no overlay only lowers the counter, and the next ShowWaiter
            // resets it to 1.
            _counter -= 1;

            try
            {
                if (_counter <= 0 && _handle != null)
                {
                    _handle.Close();
                    _handle.Dispose();
                    _handle = null;
                }
            }
            catch
            {
                // nicht dramatisch, wenn die waiting form nicht mehr offen ist
            }
        }
    }
}
