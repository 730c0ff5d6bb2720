/*
 * Presents settings as properties backed by values under the Settings subkey of the main registry
 * key, each getter and setter going through RegistryProvider. Most settings are stored as plain
 * text, but LicensingURL and PasswordHash use the encrypting overloads. Assigning null deletes a
 * stored value, after which the getter returns its fallback.
 */
using desk.LicensingSystem.Core.Contracts;
using System;

namespace desk.LicensingSystem.Core.Provider
{
    public class SettingsProvider : RegistryProvider
    {
        /// <summary>
        /// Relative path under Resources.MainKeyPath, fixed in the constructor.
        /// </summary>
        private String RegKeyPath;

        public SettingsProvider(ApplicationContext context)
            : base(context)
        {
            this.RegKeyPath = @"Settings";
        }

        public String Customer
        {
            get
            {
                return this.ReadValue<String>(this.RegKeyPath, "customer", String.Empty, false);
            }
            set
            {
                this.WriteValue<String>(this.RegKeyPath, "customer", value, false);
            }
        }

        public String CustomerId
        {
            get
            {
                return this.ReadValue<String>(this.RegKeyPath, "customerId", String.Empty, false);
            }
            set
            {
                this.WriteValue<String>(this.RegKeyPath, "customerId", value, false);
            }
        }

        public String LicensingURL
        {
            get
            {
                // No fallback is passed, so a missing or undecryptable value yields null, unlike
                // the empty string from Customer.
                return this.ReadValue<String>(this.RegKeyPath, "licensingURL");
            }
            set
            {
                this.WriteValue<String>(this.RegKeyPath, "licensingURL", value);
            }
        }

        public Int32? LocalPort
        {
            get
            {
                // Missing or unparsable values return 0 instead of null, so this getter never
                // yields null even though the type allows it.
                return this.ReadValue<Int32?>(this.RegKeyPath, "localPort", 0, false);
            }
            set
            {
                this.WriteValue<Int32?>(this.RegKeyPath, "localPort", value, false);
            }
        }

        public String LocalHost
        {
            get
            {
                return this.ReadValue<String>(this.RegKeyPath, "localHost", "", false);
            }
            set
            {
                this.WriteValue<String>(this.RegKeyPath, "localHost", value, false);
            }
        }

        public Boolean? DisableOnlineService
        {
            get
            {
                // Missing, blank or unparsable text returns false, so null is never returned here.
                return this.ReadValue<Boolean?>(this.RegKeyPath, "disableOnlineService", false, false);
            }
            set
            {
                this.WriteValue<Boolean?>(this.RegKeyPath, "disableOnlineService", value, false);
            }
        }

        public String PasswordHash
        {
            get
            {
                // Encrypted on both read and write. A missing value or failed decryption yields an
                // empty string.
                return this.ReadValue<String>(this.RegKeyPath, "passwordHash", String.Empty);
            }
            set
            {
                this.WriteValue<String>(this.RegKeyPath, "passwordHash", value);
            }
        }
    }
}
