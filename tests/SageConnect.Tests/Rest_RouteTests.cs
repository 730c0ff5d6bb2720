extern alias rest;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Rest;
using Grapevine.Server;
using rest::Desk.SageConnect.RESTService;
using Xunit;

namespace SageConnect.Tests
{
    public class Rest_RouteTests
    {
        private class Rest_TestPlugin : RESTBasePlugin
        {
            public static readonly Guid PluginId = Guid.NewGuid();
            public static bool Executed;
            public override Guid Id => PluginId;
            public override string Key => "Test";

            public override bool Execute()
            {
                Executed = true;
                _context.Response.SendResponse("ok");
                return true;
            }
        }

        /// <summary>Route 1 GET /api/artikel with the test plug-in; customer "shop" / "geheim" may use route 1.</summary>
        private static System.Data.DataTable Database(string sql)
        {
            if (sql.Contains("FROM [DDGSC_RESTServiceSettings]"))
                return Service_TestFramework.Row(("Id", 1), ("Active", true), ("Type", 1), ("Name", "Artikel"), ("Route", "/api/artikel"), ("Method", 4), ("PluginId", Rest_TestPlugin.PluginId));
            if (sql.Contains("FROM [DDGSC_RESTServiceCustomer]"))
                return Service_TestFramework.Row(("Id", 7), ("Designation", "Shop"), ("UserName", "shop"), ("Password", "geheim"), ("Active", true));
            if (sql.Contains("[SettingsId] FROM"))
                return Service_TestFramework.Row(("SettingsId", 1));
            // REST log table: exists, row 1
            return Service_TestFramework.Row(("Id", 1));
        }

        private static (int, string) Get(string url, string user)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            if (user != null)
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user));
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse error)
            {
                response = error;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return ((int)response.StatusCode, reader.ReadToEnd());
        }

        [Fact]
        public void Request_IsRefusedWithoutValidBasicAuthAndAcceptedUpToTheLicence()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            RestRouteProvider.Config = new ServiceSettings();
            RestRouteProvider.Log = new Service_TestLog();
            RestRouteProvider.Frameworks = new List<IFramework> { new Service_TestFramework(Database) };
            RestRouteProvider.Plugins = new List<ISageConnectRESTServicePlugin> { new Rest_TestPlugin() };

            using (var server = new RestServer(new ServerSettings { Host = "127.0.0.1", Port = port.ToString() }))
            {
                server.Start();
                var url = $"http://127.0.0.1:{port}/api/artikel";

                Assert.Equal(404, Get($"http://127.0.0.1:{port}/api/kunden", "shop:geheim").Item1);

                var (code, body) = Get(url, "shop:falsch");
                Assert.Equal(401, code);
                Assert.Contains("Nicht autorisiert.", body);

                // Accepted: the next step, the licence (none on this machine), refuses.
                (code, body) = Get(url, "shop:geheim");
                Assert.Equal(500, code);
                Assert.Contains("Keine Lizenz für REST-GET.", body);
                Assert.False(Rest_TestPlugin.Executed);
            }
        }
    }
}
