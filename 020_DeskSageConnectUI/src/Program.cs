/*
 * Logs in with the default logger and, only when the login returns a framework, runs the main
 * window with it. The framework is disposed after the window has closed.
 */
using System;
using System.Windows.Forms;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Login.UI;
using Desk.SageConnect.UI.Views;

namespace Desk.SageConnect.UI
{
    static class Program
    {
        /// <summary>
        /// Anmeldung am Mandanten, dann das Hauptfenster bis zum Schließen.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var log = LogProvider.DefaultLogger;
            using (var framework = GraphicalLoginProvider.Login(log))
            {
                if (framework != null)
                {
                    Application.Run(new MainView(framework, log));
                }
            }
        }
    }
}
