/*
 * Wraps the DevExpress default wait form. ShowWaitForm passes caption and text through, and
 * CloseWaitForm ignores any exception raised while closing.
 */
using DevExpress.XtraSplashScreen;

namespace Desk.Buchungsimport.Tools
{
    public static class UITools
    {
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
    }
}
