using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Desk.AutomatischerRechnungslauf.Core.Plugins
{
    /// <summary>
    /// Loads a plugin DLL and creates the first public class in it that implements T.
    /// </summary>
    public static class GenericPluginLoader<T> where T : class
    {
        public static T LoadPlugin(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException($"Plugin not found: {path}", path);

            var assembly = Assembly.LoadFrom(path);
            var type = assembly.GetExportedTypes().FirstOrDefault(t => t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t));
            if (type == null) throw new Exception($"No implementation of {typeof(T).Name} in {path}");

            return (T)Activator.CreateInstance(type);
        }
    }
}
