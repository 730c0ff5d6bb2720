/*
 * Reads, writes and lists values under a main key in HKEY_LOCAL_MACHINE for subclasses such as
 * SettingsProvider. Most helpers join a relative path onto Resources.MainKeyPath and open the key
 * for that one call only, disposing it afterward. Values are stored under the camel-cased form of
 * the given name. By default they pass through EncryptString on write and DecryptString on read,
 * so a value must be read with the same encrypted flag it was written with. Reads fall back to a
 * caller-supplied default when the key or value is absent or cannot be converted, and the listing
 * helpers delete a key they find empty.
 */
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Properties;
using desk.LicensingSystem.Core.Utility;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using Desk.Essentials;
using System.Linq;

namespace desk.LicensingSystem.Core.Provider
{
    public class RegistryProvider : ContextProvider, IDisposable
    {
        /// <summary>
        /// Set only by Dispose(Boolean). No registry handle outlives a single call, so disposal has
        /// nothing else to release.
        /// </summary>
        private Boolean disposed = false;

        public RegistryProvider(ApplicationContext context)
            : base(context)
        { }

        /// <summary>
        /// CreateSubKey opens the main key writable, creating it if absent. The caller owns the
        /// returned key and must dispose it.
        /// </summary>
        protected RegistryKey OpenMainKeyforWrite()
        {
            return Registry.LocalMachine.CreateSubKey(Resources.MainKeyPath);
        }

        /// <summary>
        /// Uses a separate resource path, MainKeyPathForRead, and opens it read-only. OpenSubKey
        /// returns null when the key does not exist.
        /// </summary>
        protected RegistryKey OpenMainKeyForRead()
        {
            return Registry.LocalMachine.OpenSubKey(Resources.MainKeyPathForRead);
        }

        protected void DeleteKey(String path)
        {
            // Existence is checked first because DeleteSubKeyTree throws on a missing key, so an
            // absent path is simply skipped.
            using (RegistryKey subkey = Registry.LocalMachine.OpenSubKey(Path.Combine(Resources.MainKeyPath, path)))
            {
                if (subkey != null)
                {
                    Log.Debug("Delete Key: HKLM\\" + Path.Combine(Resources.MainKeyPath, path));

                    Registry.LocalMachine.DeleteSubKeyTree(Path.Combine(Resources.MainKeyPath, path));
                }
            }
        }

        /// <summary>
        /// Defaults to encrypted storage, the same default the short ReadValue overloads use.
        /// </summary>
        protected void WriteValue<T>(String path, String name, T value)
        {
            this.WriteValue<T>(path, name, value, true);
        }

        protected void WriteValue<T>(String path, String name, T value, Boolean encrypted)
        {
            using (RegistryKey subkey = Registry.LocalMachine.CreateSubKey(Path.Combine(Resources.MainKeyPath, path)))
            {
                // A null value means removal: an existing value is deleted and a missing one is
                // left alone. Either way nothing is written.
                if (value == null && subkey.GetValue(name.ToCamelCase()) != null)
                {
                    subkey.DeleteValue(name.ToCamelCase());
                    return;
                }
                else if (value == null)
                {
                    return;
                }

                // Every type is stored as its ToString text, so numbers and booleans become
                // strings that ReadValue parses back according to T.
                if (encrypted)
                    subkey.SetValue(name.ToCamelCase(), value.ToString().EncryptString());
                else
                    subkey.SetValue(name.ToCamelCase(), value.ToString() as String);
            }
        }

        /// <summary>
        /// Non-generic, so overload resolution picks it over the generic form for DateTime?
        /// arguments. It always encrypts.
        /// </summary>
        protected void WriteValue(String path, String name, DateTime? value)
        {
            using (RegistryKey subkey = Registry.LocalMachine.CreateSubKey(Path.Combine(Resources.MainKeyPath, path)))
            {
                if (value == null && subkey.GetValue(name.ToCamelCase()) != null)
                {
                    subkey.DeleteValue(name.ToCamelCase());
                    return;
                }
                else if(value == null)
                {
                    return;
                }

                // The round-trip "o" format keeps full precision and offset, and DateTime.Parse in
                // ReadValue accepts it.
                subkey.SetValue(name.ToCamelCase(), value != null ? value.Value.ToString("o").EncryptString() : null as String);
            }
        }

        protected T ReadValue<T>(String path, String name)
        {
            // Missing or unreadable values yield default(T), which is null for String and nullable
            // types.
            return this.ReadValue<T>(path, name, default(T), true);
        }

        protected T ReadValue<T>(String path, String name, T @default)
        {
            return this.ReadValue<T>(path, name, @default, true);
        }

        protected T ReadValue<T>(String path, String name, T @default, Boolean encrypted)
        {
            // Opened read-only; a missing key or value skips straight to returning the default.
            using (RegistryKey subkey = Registry.LocalMachine.OpenSubKey(Path.Combine(Resources.MainKeyPath, path)))
            {
                if (subkey != null)
                {
                    Object value = subkey.GetValue(name.ToCamelCase());
                    if (value != null)
                    {
                        try
                        {
                            // Convert.ChangeType cannot target Nullable types, so DateTime?, int?
                            // and Boolean? each get an explicit Parse branch. Any other T, String
                            // included, goes through ChangeType on the (decrypted) text.
                            if (typeof(T) == typeof(DateTime?))
                            {
                                if (encrypted)
                                    return (T)(Object)DateTime.Parse(value.ToString().DecryptString());
                                else
                                    return (T)(Object)DateTime.Parse(value.ToString());
                            }
                            else if (typeof(T) == typeof(int?))
                            {
                                if (encrypted)
                                    return (T)(Object)Int32.Parse(value.ToString().DecryptString());
                                else
                                    return (T)(Object)Int32.Parse(value.ToString());
                            }
                            else if (typeof(T) == typeof(Boolean))
                            {
                                if (encrypted)
                                    return (T)(Object)Boolean.Parse(value.ToString().DecryptString());
                                else
                                    return (T)(Object)Boolean.Parse(value.ToString());
                            }
                            else if (typeof(T) == typeof(Boolean?))
                            {
                                // For Boolean?, blank stored text returns the default instead of
                                // letting Boolean.Parse throw.
                                if (value == null || String.IsNullOrWhiteSpace(value.ToString()))
                                    return @default;
                                if (encrypted)
                                    return (T)(Object)Boolean.Parse(value.ToString().DecryptString());
                                else
                                    return (T)(Object)Boolean.Parse(value.ToString());
                            }
                            else
                            {
                                if (encrypted)
                                    return (T)Convert.ChangeType(value != null ? value.ToString().DecryptString() : null, typeof(T));
                                else
                                    return (T)Convert.ChangeType(value != null ? value.ToString() : null, typeof(T));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Parse, decrypt or conversion failures are logged and fall through to
                            // the default; only the unencrypted message includes the raw stored
                            // text. For example, localPort stored as "abc" with encrypted false
                            // makes Int32.Parse throw, this logs it, and the caller gets its
                            // default of 0.
                            if (encrypted)
                                Log.Error("Error while reading encrypted value from Registry-Value " + Path.Combine(path, name.ToCamelCase()) + " as " + typeof(T).FullName);
                            else
                                Log.Error("Error while reading value " + (value != null ? value.ToString() : null) + " from Registry-Value " + Path.Combine(path, name.ToCamelCase()) + " as " + typeof(T).FullName);
                            Log.Error(ex);
                        }
                    }
                }
            }

            return @default;
        }

        /// <summary>
        /// Returns the names of the immediate subkeys; a null or blank path means the main key
        /// itself. A missing key yields an empty list.
        /// </summary>
        protected List<String> ReadSubKeys(String path)
        {
            String completePath = Resources.MainKeyPath;
            if (!String.IsNullOrWhiteSpace(path))
                completePath = Path.Combine(completePath, path);

            List<String> result = new List<String>();

            using (RegistryKey subkey = Registry.LocalMachine.OpenSubKey(completePath))
            {
                if (subkey != null)
                {
                    // An existing key with no subkeys is removed through DeleteKey, and the caller
                    // still gets an empty list.
                    if (subkey.SubKeyCount > 0)
                        foreach (String v in subkey.GetSubKeyNames())
                            result.Add(v);
                    else
                    {
                        // Only the last path segment is logged, e.g. "Settings" for a path ending
                        // in \Settings.
                        Log.Warn("Found empty Folder (Registry) try deletion of: " + completePath.Split('\\').Last());
                        this.DeleteKey(path);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern as ReadSubKeys, but it lists value names and deletes the key when it holds
        /// no values.
        /// </summary>
        protected List<String> ReadKeys(String path)
        {
            String completePath = Resources.MainKeyPath;
            if (!String.IsNullOrWhiteSpace(path))
                completePath = Path.Combine(completePath, path);

            List<String> result = new List<String>();

            using (RegistryKey subkey = Registry.LocalMachine.OpenSubKey(completePath))
            {
                if (subkey != null)
                {
                    if (subkey.ValueCount > 0)
                        foreach (String v in subkey.GetValueNames())
                            result.Add(v);
                    else
                    {
                        Log.Warn("Found empty Folder (Registry) try deletion of: " + completePath.Split('\\').Last());
                        this.DeleteKey(path);
                    }
                }
            }

            return result;
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Repeated calls return early, so Dispose may be called more than once.
            if (disposed) return;

            // mark as disposed
            this.disposed = true;
        }

        public void Dispose()
        {
            // Tell the GC that the Finalize process no longer needs to be run for this object
            this.Dispose(true);
            // Skips finalization for this object once disposal has run.
            GC.SuppressFinalize(this);
        }
    }
}
