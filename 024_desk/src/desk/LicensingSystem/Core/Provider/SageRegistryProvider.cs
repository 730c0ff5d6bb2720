/*
 * Exposes WartungsClient, a name read from a fixed registry path opened as a subkey of
 * Registry.LocalMachine. It falls back to an empty string when nothing is found or the read fails.
 */
using desk.LicensingSystem.Core.Contracts;
using Microsoft.Win32;
using System;

namespace desk.LicensingSystem.Core.Provider
{
    public class SageRegistryProvider : ContextProvider
    {
        private readonly String WartungsClientPath;

        public SageRegistryProvider(ApplicationContext context)
            : base(context)
        {
            this.WartungsClientPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Sage\Sage Mobile Business";
        }

        public String WartungsClient
        {
            get
            {
                return ReadValue(WartungsClientPath, String.Empty);
            }
        }

        /// <summary>
        /// Returns the first non-blank value name in the key, not the data it holds. The unnamed
        /// default value has an empty name and is passed over.
        /// </summary>
        private String ReadValue(String path, String @default)
        {
            try
            {
                using (RegistryKey subkey = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (subkey != null)
                    {
                        foreach (var value in subkey.GetValueNames())
                        {
                            if (!String.IsNullOrWhiteSpace(value))
                                return value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions such as access denial are logged and the default is returned, so the
                // property never throws.
                this.Log.Error(e);
            }

            return @default;
        }
    }
}
