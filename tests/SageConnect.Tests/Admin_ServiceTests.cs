/*
 * Tests for the administration's add-service command and its start-up without a Services folder,
 * run inside an isolated AppDomain whose application folder is a fresh temp directory. Admin_Host
 * builds that domain and its entry assembly, runs the test body there, then unloads the domain and
 * deletes the folder. While the body runs, WithDialogs polls for modal dialogs and passes each one
 * to a callback. The callback answers input prompts from a queue of keys and records every other
 * dialog's title as an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Desk.SageConnect.Administration.Views;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Models;
using Xunit;

namespace SageConnect.Tests
{
    /// <summary>
    /// Runs a callback in an AppDomain whose entry assembly lies in a temp folder next to a file
    /// named Desk.SageConnect.exe, so ApplicationData.AppPath is that folder; the domain loads the
    /// test's assemblies. Modal dialogs opened meanwhile are handed to an answer callback.
    /// </summary>
    internal static class Admin_Host
    {
        internal static void Run(string name, CrossAppDomainDelegate callback)
        {
            // A Guid suffix gives every run its own folder, so leftover services from another run
            // cannot leak into the assertions.
            var dir = Path.Combine(Path.GetTempPath(), name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Desk.SageConnect.exe"), "");

            // The entry assembly carries a file version: the administration shows it.
            var exe = Path.Combine(dir, name + ".exe");
            // The entry exe is compiled into the temp folder, so the folder of the domain's entry
            // assembly is this one, not the test runner's.
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll" }, exe) { GenerateExecutable = true },
                "[assembly: System.Reflection.AssemblyFileVersion(\"1.0.0.0\")] class Program { static void Main() { } }");
            Assert.False(result.Errors.HasErrors);

            // ApplicationBase stays the runner's folder, so the new domain still resolves the
            // product and test assemblies from there.
            var domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // Running the empty Main makes this exe the domain's entry assembly before the
                // callback looks anything up.
                domain.ExecuteAssembly(exe);
                domain.DoCallBack(callback);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Calls answer for every modal dialog that opens while action runs.
        /// </summary>
        internal static void WithDialogs(Action<Form> answer, Action action)
        {
            // A WinForms Timer ticks on the UI thread, and a modal ShowDialog pumps its own
            // message loop, so ticks still fire while action is blocked inside a dialog.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is snapshotted first because setting DialogResult closes the form
                    // and would change OpenForms during the enumeration.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                        answer(form);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Yields every descendant depth-first, each control before its children; the parent itself
        /// is left out.
        /// </summary>
        internal static IEnumerable<Control> All(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    public class Admin_ServiceTests
    {
        [Fact]
        public void NewService_CopiesDefaultAndSavesKey_RefusesBadKeys()
        {
            Admin_Host.Run("AdminHost", AddServices);
        }

        private static void AddServices()
        {
            // Builds a Default template holding one active client connection, so a copied service
            // can be checked for that password.
            var services = Path.Combine(ApplicationData.AppPath, "Services");
            var template = ServiceSettings.Load(Path.Combine(services, "Default"));
            template.ClientConnections.Add(new ClientConnectionServiceSettings { Active = true, Database = "OLDemo", User = "admin", Password = "geheim" });
            // The folder is created before Save writes into it.
            Directory.CreateDirectory(Path.Combine(services, "Default"));
            template.Save();
            // The copy check later looks for this file inside the new service folder.
            File.WriteAllText(Path.Combine(services, "Default", "Desk.SageConnect.Service.exe"), "service");

            // The first key is accepted; the other four are each rejected: "default" is the
            // template's name, "Mein Shop" has a space, "Shop" then exists, and "Sh/op" is not a
            // valid file name.
            var keys = new Queue<string>(new[] { "Shop", "default", "Mein Shop", "Shop", "Sh/op" });
            var errors = new List<string>();
            void Answer(Form form)
            {
                // A dialog with a TextBox is the key prompt; one without is treated as an error
                // message.
                var box = Admin_Host.All(form).OfType<TextBox>().FirstOrDefault();
                if (box != null) box.Text = keys.Dequeue();
                else errors.Add(form.Text);
                form.DialogResult = DialogResult.OK;
            }

            using (var view = new MainView())
            {
                view.Show();
                // The private click handler is invoked by reflection with a null sender, as if the
                // button had been pressed.
                var add = typeof(MainView).GetMethod("btnAddService_Click", BindingFlags.NonPublic | BindingFlags.Instance);

                Admin_Host.WithDialogs(Answer, () => add.Invoke(view, new object[] { null, EventArgs.Empty }));
                Assert.Empty(errors);
                var shop = ServiceSettings.Load(Path.Combine(services, "Shop"));
                Assert.Equal("Shop", shop.ServiceKey);
                Assert.Equal("geheim", shop.ClientConnections.Single().Password);
                Assert.True(File.Exists(Path.Combine(services, "Shop", "Desk.SageConnect.Service.exe")));
                Assert.Contains("Shop", view.Text);

                // default, with a space, existing, invalid file name: one error each, nothing copied.
                shop.Port = 4711;
                // A distinct port is saved so the later check can show that the rejected second
                // "Shop" did not overwrite this folder.
                shop.Save();
                for (int i = 0; i < 4; i++)
                    Admin_Host.WithDialogs(Answer, () => add.Invoke(view, new object[] { null, EventArgs.Empty }));

                // Each of the four attempts consumes one key at the prompt and then raises exactly
                // one message dialog.
                Assert.Equal(4, errors.Count);
                Assert.Equal(new[] { "Default", "Shop" }, Directory.GetDirectories(services).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(4711, ServiceSettings.Load(Path.Combine(services, "Shop")).Port);
                Assert.Equal("Default", ServiceSettings.Load(Path.Combine(services, "Default")).ServiceKey);
            }
        }

        [Fact]
        public void Start_WithoutServicesFolder_ShowsTheViewWithoutAddingServices()
        {
            Admin_Host.Run("AdminHost", StartWithoutServices);
        }

        private static void StartWithoutServices()
        {
            var errors = new List<string>();
            // Dialogs raised while the view is built and shown are recorded and confirmed, so the
            // test does not hang.
            Admin_Host.WithDialogs(form => { errors.Add(form.Text); form.DialogResult = DialogResult.OK; }, () =>
            {
                using (var view = new MainView())
                {
                    view.Show();
                    // The button field is private, so it is read by reflection; without a
                    // template, adding a service is expected to be disabled.
                    var add = (DevExpress.XtraBars.Navigation.AccordionControlElement)typeof(MainView).GetField("btnAddService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    Assert.False(add.Enabled);
                }
            });
            // The message that the template is missing.
            Assert.Single(errors);
        }
    }
}
