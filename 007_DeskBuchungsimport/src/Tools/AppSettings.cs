/*
 * Gives static, typed access to the user settings through one Properties.Settings instance created
 * in the static constructor. Setters change that instance in memory, and nothing is written until
 * Save is called.
 */
namespace Desk.Buchungsimport.Tools
{
    public static class AppSettings
    {
        static Properties.Settings settings;
        static AppSettings()
        {
            settings = new Properties.Settings();
        }

        public static short MandantID
        {
            get { return settings.Mandant; }       
            set { settings.Mandant = value; }
        }

        public static string Database
        {
            get { return settings.Database; }
            set { settings.Database = value; }
        }

        public static bool SavePassword
        {
            get { return settings.SavePassword; }
            set { settings.SavePassword = value; }
        }

        public static string Username
        {
            get { return settings.Username; }
            set { settings.Username = value; }
        }

        /// <summary>
        /// The stored value is always ciphertext: Crypto encrypts on set and decrypts on every get.
        /// </summary>
        public static string Password
        {
            get { return Crypto.DecryptString(settings.Password); }
            set { settings.Password = Crypto.EncryptString(value); }
        }

        public static void Save()
        {
            settings.Save();
        }
    }
}
