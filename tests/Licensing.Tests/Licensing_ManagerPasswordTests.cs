/*
 * Drives the manager's password dialog through reflection: it stores a new context in the
 * launcher's static Context field, clears the stored hash, fills both new-password boxes and
 * invokes the private SaveNewPassword. It then expects the stored hash to be the MD5 hash of the
 * text, the context to be marked valid, and only the right password to pass IsPasswordValid. The
 * old hash is restored in finally.
 */
using System.Reflection;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.UI;
using Desk.Essentials;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>
    /// The manager's password dialogs (needs an X display: run under xvfb-run).
    /// </summary>
    [Collection("Licensing registry")]
    public class Licensing_ManagerPasswordTests
    {
        private static void SetText(object form, string field, string text)
        {
            // Reads a private instance field by name; if the field is renamed, GetField returns
            // null and the call throws.
            var control = (System.Windows.Forms.Control)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            control.Text = text;
        }

        [Fact]
        public void FirstPassword_IsStoredAsHash_AndOnlyItOpensTheManager()
        {
            var context = new ApplicationContext(null);
            // The dialogs use the context the manager's Main creates.
            typeof(PasswordDialog).Assembly.GetType("Launcher.Bootstrap").GetField("Context").SetValue(null, context);
            var settings = new SettingsProvider(context);
            string old = settings.PasswordHash;
            // Null clears the stored hash, giving the first-password state the test name refers
            // to.
            settings.PasswordHash = null;
            try
            {
                using (var dialog = new ChangePasswordDialog(true))
                {
                    SetText(dialog, "textEdit_NewPassword1", "geheim");
                    SetText(dialog, "textEdit_NewPassword2", "geheim");
                    typeof(ChangePasswordDialog).GetMethod("SaveNewPassword", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, null);
                }

                Assert.Equal("geheim".ToMD5Hash(), settings.PasswordHash);
                Assert.True(context.PasswordValid);
                Assert.True(PasswordDialog.IsPasswordValid(context, "geheim"));
                Assert.False(PasswordDialog.IsPasswordValid(context, "falsch"));
            }
            finally
            {
                // An empty value read earlier is written back as null.
                settings.PasswordHash = string.IsNullOrEmpty(old) ? null : old;
            }
        }
    }
}
