/*
 * Entry point for a Windows Forms desktop tool. It hooks process-wide exception logging and an
 * assembly resolver, checks a license, and creates the shared application context. It then shows a
 * login dialog and, on success, the main window, logging out of the Sage connection once that
 * window closes. Every log call, including those from the exception handlers, goes through
 * ApplicationContext.Get(), which Main fills by calling Create.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Licensing;
using Desk.AutomatischerRechnungslauf.Core.Logging;
using Desk.AutomatischerRechnungslauf.UI;
using Desk.AutomatischerRechnungslauf.UI.Dialogs;
using ApplicationContext = Desk.AutomatischerRechnungslauf.Core.Context.ApplicationContext;

namespace Desk.AutomatischerRechnungslauf
{
    /// <summary>
    /// Turns exceptions that reach the AppDomain or the Windows Forms message loop into a single
    /// error log entry.
    /// </summary>
    class ExceptionHandler
    {
        public static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var sourceException = e.ExceptionObject;
            // ExceptionObject is typed as object, so a thrown value that is not an Exception is
            // skipped rather than cast.
            if (sourceException == null || sourceException as Exception == null)
                return;

            LogException((Exception)sourceException);
        }

        public static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            if (t.Exception == null)
                return;

            LogException(t.Exception);
        }

        static void LogException(Exception ex)
        {
            // For a Source of "Desk" and a target method Load in class Foo, this yields "Desk
            // Foo.Load - Unhandled Exception: msg", followed by the full message and stack text.
            string sSource = ex.Source + " " + GetTargetSiteInfo(ex.TargetSite) + " - Unhandled Exception: " + ex.Message;
            sSource += Environment.NewLine + CreateExceptionText(ex);

            App.Log.Error("![UnhandledException]! " + sSource);
        }

        private static string GetTargetSiteInfo(MethodBase targetSite)
        {
            if (targetSite == null)
                return String.Empty;

            if (targetSite.DeclaringType == null)
                return targetSite.Name;

            return targetSite.DeclaringType.Name + "." + targetSite.Name;
        }

        /// <summary>
        /// Recurses through the inner-exception chain, appending each level after a blank line with
        /// an "Inner " prefix.
        /// </summary>
        private static string CreateExceptionText(Exception ex)
        {
            string exceptionText = "Exception Message: " + ex.Message + Environment.NewLine +
                                   "Stacktrace: " + ex.StackTrace + Environment.NewLine;
            if (ex.InnerException != null)
                exceptionText += Environment.NewLine + "Inner " + CreateExceptionText(ex.InnerException);

            return exceptionText;
        }
    }

    class App
    {
        /// <summary>
        /// Nothing is cached here; each read calls Get again.
        /// </summary>
        public static ApplicationContext ApplicationContext
        {
            get
            {
                return Core.Context.ApplicationContext.Get();
            }
        }
        
        public static ILog Log
        {
            get
            {
                return ApplicationContext.Log;
            }
        }

        /// <summary>
        /// The static constructor runs before Main starts, so the resolver and both exception
        /// handlers are attached before Main's body runs.
        /// </summary>
        static App()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(LoadAssembliesFromFolder);
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExceptionHandler.OnUnhandledException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ExceptionHandler.OnThreadException);
        }

        private static Assembly LoadAssembliesFromFolder(object sender, System.ResolveEventArgs args)
        {
            string fileName = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "bin"),
                new AssemblyName(args.Name).Name + ".dll");

            if (!File.Exists(fileName))
                fileName = Path.Combine(Path.Combine(FolderProvider.GetSageInstallationPath(), "Shared"),
                    new AssemblyName(args.Name).Name + ".dll");

            // Assembly-Bindung funktioniert auch wenn nicht vorhanden !!
            // Umgehung mit folgender Abfrage
            if (!File.Exists(fileName))
                return null;

            // LoadFrom loads by path, so the first folder that contains the file wins.
            return Assembly.LoadFrom(fileName);
        }

        
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // The skin is set before any form is created so every dialog picks it up.
                UserLookAndFeel.Default.SetSkinStyle("The Bezier", "Gloom Gloom");

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                string Message;
                // Without a license the message is shown and Main returns before the context
                // exists or the login dialog opens.
                if (!LicenseProvider.IsLicensed(out Message))
                {
                    XtraMessageBox.Show(Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The context has to exist before the login dialog and before any use of
                // ApplicationContext.Log.
                Core.Context.ApplicationContext.Create();

                LoginDialog loginDialog = new LoginDialog();
                if (loginDialog.ShowDialog() == DialogResult.OK)
                {
                    ApplicationContext.Log.Debug("Anmeldung erfolgreich [" + ApplicationContext.CurrentSageConnector.DatasetName + "]");

                    using (MainView mainView = new MainView())
                    {
                        // ShowDialog blocks until the main window closes, so logout runs only
                        // after the user finishes.
                        mainView.ShowDialog();

                        try
                        {
                            UITools.ShowWaitForm("Abmeldung", "Bitte warten...");

                            ApplicationContext.CurrentSageConnector.Logout();
                        }
                        finally
                        {
                            // The finally block closes the wait form even if Logout throws; that
                            // exception then reaches the outer catch.
                            UITools.CloseWaitForm();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from startup, login or logout end up in the log here instead of being
                // shown to the user.
                ApplicationContext.Log.Error(string.Format("ENTRY-POINT-ERROR: {0}", e));
            }
        }
    }
}
