using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;

namespace desk.LicensingSystem.Manager.Provider
{
    /// <summary>
    /// Keeps a window's position and size per user (HKCU), by the window's class name.
    /// </summary>
    internal static class FormLifecycle
    {
        private const string KEY_PATH = @"SOFTWARE\desk\LicensingSystem.Manager\Forms\";

        /// <summary>
        /// Puts the window back where it was closed; a stored place that lies on no screen any more
        /// is ignored.
        /// </summary>
        internal static void Restore(Form form)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY_PATH + form.GetType().Name))
            {
                if (key == null)
                    return;

                var bounds = new Rectangle((int)key.GetValue("Left", form.Left), (int)key.GetValue("Top", form.Top),
                                           (int)key.GetValue("Width", form.Width), (int)key.GetValue("Height", form.Height));

                if (Screen.FromRectangle(bounds).WorkingArea.IntersectsWith(bounds))
                    form.Bounds = bounds;

                if ((int)key.GetValue("Maximized", 0) == 1)
                    form.WindowState = FormWindowState.Maximized;
            }
        }

        internal static void Save(Form form)
        {
            // A maximized or minimized window keeps the bounds it had before.
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY_PATH + form.GetType().Name))
            {
                key.SetValue("Left", bounds.Left, RegistryValueKind.DWord);
                key.SetValue("Top", bounds.Top, RegistryValueKind.DWord);
                key.SetValue("Width", bounds.Width, RegistryValueKind.DWord);
                key.SetValue("Height", bounds.Height, RegistryValueKind.DWord);
                key.SetValue("Maximized", form.WindowState == FormWindowState.Maximized ? 1 : 0, RegistryValueKind.DWord);
            }
        }
    }
}
