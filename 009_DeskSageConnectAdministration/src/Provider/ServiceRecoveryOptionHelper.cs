using System;
using System.Diagnostics;
using System.Linq;

namespace Desk.SageConnect.Administration.Provider
{
    /// <summary>
    /// Wiederherstellungsoptionen eines installierten Windows-Dienstes (über sc.exe).
    /// </summary>
    public class ServiceRecoveryOptionHelper
    {
        /// <summary>
        /// Aktion des Dienststeuerungs-Managers nach einem Fehler des Dienstes (Werte wie SC_ACTION_TYPE).
        /// </summary>
        public enum RecoverAction
        {
            None = 0,
            Restart = 1,
            Reboot = 2,
            RunCommand = 3
        }

        /// <summary>
        /// Setzt die Aktionen für den ersten, zweiten und jeden weiteren Fehler; der Fehlerzähler
        /// wird nach einem Tag zurückgesetzt. Wirft, wenn sc.exe fehlt oder ablehnt.
        /// </summary>
        public static void ChangeRecoveryOption(string serviceName, FailureAction[] actions)
        {
            string list = string.Join("/", actions.Select(a => $"{ToScAction(a.Type)}/{a.Delay}"));

            ProcessStartInfo info = new ProcessStartInfo("sc.exe", $"failure \"{serviceName}\" reset= 86400 actions= {list}")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };

            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                if (process.ExitCode != 0) { throw new Exception(output); }
            }
        }

        private static string ToScAction(RecoverAction action)
        {
            switch (action)
            {
                case RecoverAction.Restart: return "restart";
                case RecoverAction.Reboot: return "reboot";
                case RecoverAction.RunCommand: return "run";
                default: return "";
            }
        }
    }
}
