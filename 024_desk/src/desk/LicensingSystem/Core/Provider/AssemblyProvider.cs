using System;
using System.IO;
using System.Reflection;

namespace desk.LicensingSystem.Core.Provider
{
    public static class AssemblyProvider
    {
        /// <summary>
        /// Loads an assembly the runtime did not find from the program folder; returns null when
        /// no such file is there.
        /// </summary>
        public static Assembly AssemblyResolve(ApplicationContext context, ResolveEventArgs e)
        {
            string file = Path.Combine(ApplicationData.AppPath, new AssemblyName(e.Name).Name + ".dll");

            if (!File.Exists(file))
                return null;

            context?.Log?.Debug("AssemblyResolve: " + file);
            return Assembly.LoadFrom(file);
        }
    }
}
