/*
 * Derives a per-machine identifier by reading one value from the 64-bit view of the local machine
 * registry, hashing its text with MD5 and formatting the digest as dash-grouped uppercase hex. The
 * result is cached in a static field, so every instance shares it and the registry is read once
 * per process after the first successful call. Registry lookups that find no key or no value throw
 * instead of returning an empty value.
 */
using desk.LicensingSystem.Core.Properties;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Hardware
{
    internal class MachineHashProvider
    {
        /// <summary>
        /// Shared by all instances; an empty string marks the hash as not yet computed.
        /// </summary>
        private static string _MachineHash = string.Empty;

        public string GetMachineHash()
        {
            // If ReadMachineValue throws, nothing is cached and the next call reads the registry
            // again.
            if (string.IsNullOrEmpty(_MachineHash))
            {
                _MachineHash = CreateHash(ReadMachineValue());
            }
            return _MachineHash;
        }

        private string CreateHash(string value)
        {
            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                // ASCIIEncoding replaces any non-ASCII character with '?', so values differing
                // only in such characters hash the same.
                byte[] data = new ASCIIEncoding().GetBytes(value);
                return ToHexString(md5.ComputeHash(data));
            }
        }

        private string ToHexString(byte[] bytes)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                result.Append(bytes[i].ToString("X2"));
                // A dash follows every second byte except the last, e.g. bytes AB CD EF 01 give
                // "ABCD-EF01"; a 16-byte MD5 digest gives eight 4-character groups with seven
                // dashes.
                if (i + 1 != bytes.Length && (i + 1) % 2 == 0)
                {
                    result.Append("-");
                }
            }
            return result.ToString();
        }

        private string ReadMachineValue()
        {
            string keyPath = Resources.ResourceStringCcp;
            string valueName = Resources.ResourceStringMvaKpo;
            // Registry64 is requested explicitly so the same key is read whether the process runs
            // as 32-bit or 64-bit.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                using (RegistryKey key = baseKey.OpenSubKey(keyPath))
                {
                    if (key == null)
                    {
                        throw new KeyNotFoundException(string.Format("Registry key '{0}' not found.", keyPath));
                    }
                    object value = key.GetValue(valueName);
                    if (value == null)
                    {
                        throw new IndexOutOfRangeException(string.Format("Registry value '{0}' not found.", valueName));
                    }
                    return value.ToString();
                }
            }
        }
    }
}
