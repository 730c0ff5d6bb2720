/*
 * Finds plug-ins in the PlugIns folder under the application's base directory, creates one
 * instance of each and sorts them by license. LoadPlugIns loads every DLL there, collects concrete
 * classes implementing IDeskPlugIn and creates an instance of each. Only instances whose Name
 * appears in the license features go into DeskPlugIns; the others are recorded as UnlicensedPlugIn
 * entries. Both lists are static, so callers read them after LoadPlugIns has run.
 */
using Desk.Buchungsimport.IPlugIn;
using Desk.Buchungsimport.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Drawing;

namespace Desk.Buchungsimport.PlugIn
{
    public class Loader
    {
        /// <summary>
        /// Replaced as a whole only when a run completes. It stays null until the first such run
        /// and keeps its previous value when a run fails.
        /// </summary>
        public static List<IDeskPlugIn> DeskPlugIns { get; private set; }
        /// <summary>
        /// Entries are appended on every call of LoadPlugIns; nothing here clears the list.
        /// </summary>
        public static List<UnlicensedPlugIn> UnlicensedPlugIns = new List<UnlicensedPlugIn>();

        public Loader()
        {

        }

        public static void LoadPlugIns()
        {
            // One try covers the whole run. Any exception, such as an unreadable DLL, a type that
            // fails to load in GetTypes, or a plug-in without a public parameterless constructor,
            // is logged, and DeskPlugIns is left unassigned.
            try
            {
                //Lade alle PlugIns aus dem PlugIn-Directory
                List<string> pluginAssemblies = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns"), "*.dll").ToList();
                List<Assembly> loadedAssemblies = new List<Assembly>(pluginAssemblies.Count);
                foreach (string pluginPath in pluginAssemblies)
                {
                    AssemblyName assembly = AssemblyName.GetAssemblyName(pluginPath);
                    Assembly asbly = Assembly.Load(assembly);
                    loadedAssemblies.Add(asbly);
                }

                //Richtiges Interface raussuchen
                Type interfaceType = typeof(IDeskPlugIn);
                List<Type> typesCandidates = new List<Type>();
                foreach (Assembly currentAssembly in loadedAssemblies)
                {
                    if (currentAssembly == null) continue;
                    // Abstract types (static classes included), interfaces and enums are skipped.
                    // A type qualifies when GetInterface finds an interface with IDeskPlugIn's
                    // name, so the match is by name rather than by type identity.
                    foreach (Type currentType in currentAssembly.GetTypes())
                    {
                        //Abstract classes, interfaces and enums are ignored
                        if (!(!currentType.IsAbstract && !currentType.IsInterface) || currentType.IsEnum) continue;

                        //Only types implementing the plug-in interface are candidates
                        if (currentType.GetInterface(interfaceType.Name) != null)
                            typesCandidates.Add(currentType);
                    }
                }

                //Liste aller PlugIns erstellen (INSTANZ)
                List<IDeskPlugIn> plugInsList = new List<IDeskPlugIn>();
                foreach (Type typeCandidate in typesCandidates)
                {
                    // Each candidate is instantiated before the license check, because the license
                    // feature is compared with the instance's Name. Without valid license
                    // information, the instance goes into neither list.
                    IDeskPlugIn planInInstance = (IDeskPlugIn)Activator.CreateInstance(typeCandidate);

                    //License-Check
                    if (License.LicInformation != null && License.LicInformation.Valid)
                    {
                        //prüfe Feature in Lizenz
                        if (License.LicInformation.Features.Contains(planInInstance.Name))
                        {
                            plugInsList.Add(planInInstance);
                            Logger.LogInformation("Lizensiertes PlugIn " + planInInstance.Name + " wurde geladen!", null);
                        }
                        else
                        {
                            // Only name, version and icon are kept; the instance itself is
                            // dropped.
                            UnlicensedPlugIns.Add(new UnlicensedPlugIn(planInInstance.Name, planInInstance.Version, planInInstance.Icon));
                            Logger.LogInformation("Das PlugIn " + planInInstance.Name + " ist nicht lizensiert und wird somit nicht geladen!", null);
                        }
                    }
                }

                DeskPlugIns = plugInsList;
            }
            catch(Exception ex)
            {
                Logger.LogException(ex, "Desk.Buchungsimport.PlugIn-LoadPlugIns");
            }
        }

        /// <summary>
        /// Describes a plug-in refused by the license check, so it can be shown without holding the
        /// plug-in instance.
        /// </summary>
        public class UnlicensedPlugIn
        {
            public UnlicensedPlugIn(string name, string version, Image icon)
            {
                Name = name;
                Version = version;
                Icon = icon;
            }

            public string Name { get; set; }
            public string Version { get; set; }
            public Image Icon { get; set; }
        }
    }
}
