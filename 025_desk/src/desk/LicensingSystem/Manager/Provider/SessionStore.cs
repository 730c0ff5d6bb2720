using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.UI;
using System;

namespace desk.LicensingSystem.Manager.Provider
{
    /// <summary>
    /// The manager's login session: whether a manager password is stored (data) and whether it was
    /// entered in this session (valid).
    /// </summary>
    public class SessionStore : IDisposable
    {
        private bool hasData;

        private bool isValid;

        public void Reload()
        {
            hasData = !string.IsNullOrWhiteSpace(new SettingsProvider(Startup.Program.CurrentContext).PasswordHash);
            isValid = hasData && Startup.Program.CurrentContext.PasswordValid;
        }

        public bool HasData() => hasData;

        public bool IsValid() => isValid;

        /// <summary>
        /// Creates the first password; only while none is stored.
        /// </summary>
        public void CreateNew()
        {
            if (hasData)
                return;

            using (var dialog = new ChangePasswordDialog(true))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Changes the stored password; the dialog asks for the current one.
        /// </summary>
        public void ModifyPassword()
        {
            using (var dialog = new ChangePasswordDialog(false))
            {
                dialog.ShowDialog();
            }
        }

        public void SavePassword()
        {
            ModifyPassword();
        }

        /// <summary>
        /// Ends the login of this session; the password must be entered again (Activate).
        /// </summary>
        public void Delete()
        {
            Startup.Program.CurrentContext.PasswordValid = false;
            Reload();
        }

        /// <summary>
        /// Logs in again with the stored password.
        /// </summary>
        public void Activate()
        {
            using (var dialog = new PasswordDialog())
            {
                dialog.ShowDialog();
            }
            Reload();
        }

        public void Update()
        {
            Reload();
        }

        public void Dispose()
        {
        }
    }
}
