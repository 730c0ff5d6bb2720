using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.UI.Views;
using DevExpress.XtraBars.Navigation;
using Microsoft.CSharp;
using Sagede.Core.Tools;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Shared;
using Xunit;

namespace SageConnect.Tests
{
    /// <summary>
    /// What Main does after the login: the main window with a Mandant of the ERP stand-in, in an AppDomain
    /// whose folder holds Desk.SageConnect.exe and a plug-in assembly compiled here. The licence server
    /// is this test's (or nobody on a free port); message boxes are answered and kept.
    /// </summary>
    public class UI_MainViewTests
    {
        private const string Plugin = @"using System; using System.Collections.Generic; using Desk.SageConnect.Core.Contracts;
            public class VersandPlugin : ISageConnectPlugin
            {
                public Guid Id => Guid.Empty;
                public string Name => ""Versand"";
                public ILogProvider Log { get; set; }
                public IEnumerable<ISageConnectMenuItem> MenuItems => new ISageConnectMenuItem[] { new VersandItem(""Export""), new VersandItem(""Import"") };
                public ISageConnectPluginControl CreateControl() => null;
            }
            public class VersandItem : ISageConnectMenuItem
            {
                public VersandItem(string name) { Name = name; }
                public Guid Id => Guid.Empty;
                public string Region => ""Versand"";
                public string Provider => ""Desk"";
                public string Name { get; }
                public string NameInRegion => Name;
                public string NameInProvider => Name;
                public string NameAlphabetical => Name;
                public System.Drawing.Image Image => null;
                public DevExpress.Utils.Svg.SvgImage SVGImage => null;
            }";

        [Fact]
        public void LicenceServerUnreachable_IsReported_AndPluginEntriesAreListedLocked()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var (messages, menu) = OpenMainView(port);

            Assert.Equal(new[] { "Der Lizenz-Server konnte nicht erreicht werden." }, messages);
            Assert.Equal(new[] { "Versand/Export (gesperrt)", "Versand/Import (gesperrt)" }, menu);
        }

        [Fact]
        public void ProductWithoutValidLicence_IsReported()
        {
            var asked = new List<string>();
            var server = new HttpListener();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/api/");
            server.Start();
            // Answers as the licensing service does for a product it holds no licence of.
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    try
                    {
                        var context = server.GetContext();
                        asked.Add(context.Request.Url.PathAndQuery);
                        var body = context.Request.Url.AbsolutePath == "/api/ping" ? "pong"
                            : "{\"Name\":\"" + context.Request.QueryString["applicationname"] + "\",\"License\":{\"Valid\":false}}";
                        var bytes = Encoding.UTF8.GetBytes(body);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                    catch (HttpListenerException)
                    {
                    }
                }
            }) { IsBackground = true }.Start();

            try
            {
                var (messages, _) = OpenMainView(port);

                Assert.Equal(new[] { "Es konnte keine gültige Lizenz geladen werden." }, messages);
                Assert.Contains(asked, a => a.StartsWith("/api/license?applicationname=Desk.SageConnect&"));
            }
            finally
            {
                server.Close();
            }
        }

        private static (string[] messages, string[] menu) OpenMainView(int port)
        {
            var dir = Path.Combine(Path.GetTempPath(), "UI_MainView_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Append(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Desk.SageConnect.exe")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
            Compile(dir, "Desk.SageConnect.Versand.dll", Plugin);
            var host = Compile(dir, "UI_Host.exe", "class Program { static void Main() { } }");

            var domain = AppDomain.CreateDomain("UI_MainView", null, new AppDomainSetup { ApplicationBase = dir });
            try
            {
                domain.ExecuteAssembly(host);
                domain.SetData("port", port);
                domain.DoCallBack(RunMainView);
                return (((string)domain.GetData("messages")).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries),
                        ((string)domain.GetData("menu")).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        private static string Compile(string dir, string file, string source)
        {
            var references = new[] { "System.dll", "System.Core.dll", "System.Drawing.dll", Path.Combine(dir, "Desk.SageConnect.Core.dll"), Path.Combine(dir, "DevExpress.Stub.dll") };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(references, Path.Combine(dir, file)) { GenerateExecutable = file.EndsWith(".exe") }, source);
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
            return Path.Combine(dir, file);
        }

        /// <summary>Runs in the test's AppDomain: the main window until it has loaded.</summary>
        private static void RunMainView()
        {
            desk.LicensingSystem.LicenseManager.SettingsManager = new desk.LicensingSystem.HostedSettings("127.0.0.1", (int)AppDomain.CurrentDomain.GetData("port"));
            var messages = new List<string>();
            var menu = new List<string>();
            var mandant = ApplicationEngine.CreateSession("DESK", ApplicationToken.Abf, null, new NamePasswordCredential("Admin", "")).CreateMandant(1);

            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            using (var view = new MainView(new UI_Framework(mandant), new LogProvider()))
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                    {
                        messages.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text);
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                view.Shown += (s, e) =>
                {
                    foreach (var group in view.Controls.OfType<AccordionControl>().Single().Elements)
                        menu.AddRange(group.Elements.Select(i => group.Text + "/" + i.Text + (i.Enabled ? "" : " (gesperrt)")));
                    view.BeginInvoke(new Action(view.Close));
                };
                Application.Run(view);
            }

            AppDomain.CurrentDomain.SetData("messages", string.Join("|", messages));
            AppDomain.CurrentDomain.SetData("menu", string.Join("|", menu));
        }

        /// <summary>The framework of a login: a Mandant of the ERP stand-in, connections to no server.</summary>
        private class UI_Framework : IFramework
        {
            public UI_Framework(Mandant mandant) { Mandant = mandant; }
            public Mandant Mandant { get; }
            public short MandantId => Mandant.Id;
            public string SageCustomerId { get; set; }
            public IDbConnection CreateConnection() => new SqlConnection();
            public IDbConnection UIConnection => CreateConnection();
            public IFramework Clone() => this;
            public void Dispose() { }
        }
    }
}
