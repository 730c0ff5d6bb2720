/*
 * Turns unhandled exceptions into a single console report. Both event handlers drop empty
 * arguments and pass the exception to one formatter. The formatter writes the source, the throwing
 * method and the message. It then adds the message and stack trace of the exception and of each
 * inner exception in turn.
 */
using System;
using System.Threading;

namespace Desk.AutomatischerRechnungslauf.Service
{
    class ExceptionHandler
    {
        #region ApplicationError

        public static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exceptionObject = e.ExceptionObject;
            if (exceptionObject == null)
            {
                return;
            }

            // An exception object that is not a System.Exception is dropped without any output.
            var exception = exceptionObject as Exception;
            if (exception == null)
            {
                return;
            }

            LogException(exception);
        }

        public static void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            if (t.Exception == null)
            {
                return;
            }

            LogException(t.Exception);
        }

        private static void LogException(Exception ex)
        {
            var message = ex.Source + " " + GetTargetSiteInfo(ex.TargetSite) + " - Unhandled Exception: " + ex.Message;
            message += Environment.NewLine + CreateExceptionText(ex);
            Console.WriteLine("![UnhandledException]! " + message);
        }

        /// <summary>
        /// Returns "Type.Method" when the declaring type is known and just the method name when it
        /// is not. It returns an empty string when there is no target site, as with an exception
        /// that was never thrown.
        /// </summary>
        private static string GetTargetSiteInfo(System.Reflection.MethodBase targetSite)
        {
            if (targetSite == null)
            {
                return string.Empty;
            }
            if (targetSite.DeclaringType == null)
            {
                return targetSite.Name;
            }
            return targetSite.DeclaringType.Name + "." + targetSite.Name;
        }

        /// <summary>
        /// Recurses down the InnerException chain. Each nested level becomes its own block starting
        /// with "Inner Exception Message:", set off by a blank line because the previous block
        /// already ends with a newline.
        /// </summary>
        private static string CreateExceptionText(Exception ex)
        {
            var message = "Exception Message: " + ex.Message + Environment.NewLine +
                           "Stacktrace: " + ex.StackTrace + Environment.NewLine;
            if (ex.InnerException != null)
            {
                message += Environment.NewLine + "Inner " + CreateExceptionText(ex.InnerException);
            }
            return message;
        }

        #endregion
    }
}
