using System;
using System.Windows.Forms;
using Desk.SageConnect.Administration.Views;

namespace Desk.SageConnect.Administration
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread, e.g. for the clipboard
        /// and common dialogs.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainView());
        }
    }
}
