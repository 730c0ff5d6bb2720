/*
 * Lists installed versions from the 32-bit registry view of the local machine. Each product subkey
 * whose Root value is not blank yields a pair: the Root path and the subkey name as the version.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace Desk.SageConnect.Core.Provider
{
    public class RegistrieProvider
    {
        public static RegistrieProvider Create()
        {
            return new RegistrieProvider();
        }

        public List<(string Path, string Version)> GetSage100Versions()
        {
            List<(string Path, string Version)> list = new List<(string Path, string Version)>();
            foreach (string name in Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Sage\\Office Line")
                         .GetSubKeyNames())
            {
                // Registry.GetValue returns the supplied empty-string default when Root is absent,
                // and null when the subkey itself is missing, so the check below drops both.
                object obj = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Sage\\Office Line\\" + name,
                    "Root", (object)"");
                if (obj != null && !string.IsNullOrWhiteSpace(obj.ToString()))
                    list.Add(new System.ValueTuple<string, string>(obj.ToString(), name));
            }

            return list;
        }
    }
}
