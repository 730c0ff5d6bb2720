/*
 * Provides a static message-queue availability check; the shown body always returns true.
 */
using Desk.SageReportClient;
using System.ServiceProcess;

namespace Desk.AutomatischerRechnungslauf.Core.Service
{
    public class Helper
    {
        public static bool IsMessageQueueAvailable()
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
