using desk.LicensingSystem.Core;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace desk.LicensingSystem.Manager.Provider
{
    /// <summary>
    /// Static wrappers around XtraMessageBox, captioned with the application name.
    /// </summary>
    public class MessageboxProvider
    {
        private static string TITEL => ApplicationData.AppName;

        public static void ShowInfo(string text)
        {
            Show(text, TITEL, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string text)
        {
            Show(text, TITEL, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string text)
        {
            Show(text, TITEL, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool AskYesNoWarning(string text)
        {
            // Any result other than Yes, however the box is closed, gives false.
            return Show(text, TITEL, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        public static DialogResult Show(string text)
        {
            return Show(text, TITEL, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string titel, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return XtraMessageBox.Show(text, titel, buttons, icon);
        }
    }
}
