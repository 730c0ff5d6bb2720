/*
 * Starts the booking import. It first sets the DevExpress skin from the saved settings and loads
 * the licence and then the plug-ins. It then repeatedly logs in to the Mandant with the stored
 * AppSettings credentials and shows MainView as a modal dialog. A dialog result of Retry logs in
 * again and opens a new window. Any other result ends the program.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Desk.Buchungsimport.Tools;
using Desk.Buchungsimport.UI;

namespace Desk.Buchungsimport
{
    static class Program
    {
        /// <summary>
        /// Lizenz lesen, PlugIns laden, mit den gespeicherten Anmeldedaten am Mandanten anmelden
        /// und das Hauptfenster zeigen; "Benutzer wechseln" (Retry) meldet neu an.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // The skin is set before any form is created, so every window uses it.
                UserLookAndFeel.Default.SetSkinStyle(Properties.Settings.Default.SkinName, Properties.Settings.Default.PatternName);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // LicInformation is filled, or left null, before the plug-ins are loaded.
                License.LoadLicInformation();
                PlugIn.Loader.LoadPlugIns();

                DialogResult result;
                do
                {
                    if (!OL.Manager.LogIn(AppSettings.Database, AppSettings.Username, AppSettings.Password, AppSettings.MandantID))
                    {
                        XtraMessageBox.Show("Die Anmeldung am Mandanten " + AppSettings.MandantID + " der Datenbank '" + AppSettings.Database + "' ist fehlgeschlagen.",
                            "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A failed login, on the first pass or after Retry, shows the error and
                        // ends Main.
                        return;
                    }

                    // Each pass builds a new MainView and disposes it once the dialog closes.
                    using (MainView mainView = new MainView())
                    {
                        result = mainView.ShowDialog();
                    }
                }
                while (result == DialogResult.Retry);
            }
            catch (Exception ex)
            {
                // The exception is only logged and not rethrown, so the application ends quietly.
                Logger.LogException(ex, "Program.Main");
            }
        }
    }
}
