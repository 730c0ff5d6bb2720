using System;
using System.Diagnostics;

namespace desk.importer.engine.Provider
{
    /// <summary>
    /// Protokoll der Engine und ihrer PlugIns (Trace-Ausgabe).
    /// </summary>
    public static class LogProvider
    {
        public static void Error(Exception ex)
        {
            Trace.TraceError(ex.ToString());
        }
    }
}
