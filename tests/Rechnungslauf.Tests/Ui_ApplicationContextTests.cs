/*
 * Checks that ApplicationContext.Login adopts a connector only when its login succeeds. A
 * successful login passes the arguments on and sets CurrentSageConnector, and each of the three
 * providers then asks that connector for a connection. A refused login returns the connector's
 * error and keeps the previous connector and provider instances.
 */
using Desk.AutomatischerRechnungslauf.Core.Context;
using System;
using Xunit;

namespace Rechnungslauf.Tests
{
    [Collection("Ui")]
    public class Ui_ApplicationContextTests
    {
        [Fact]
        public void Login_joins_the_connector_with_the_three_providers()
        {
            var context = ApplicationContext.Create();

            var connector = new Ui_Connector();
            Assert.True(context.Login(connector, "OLReweAbf", 3, "sa", "geheim", out _));
            Assert.Equal(("OLReweAbf", (short)3, "sa", "geheim"), connector.LoggedIn);
            Assert.Same(connector, context.CurrentSageConnector);

            // Each provider reads through the logged-in connector.
            Assert.ThrowsAny<Exception>(() => context.PrintProcessProvider.GetAll());
            Assert.ThrowsAny<Exception>(() => context.InvoiceProcessProvider.GetAll());
            Assert.ThrowsAny<Exception>(() => context.InvoiceCreationTaskProvider.GetAllKeys());
            // Three provider calls give three connection requests: every provider reads through
            // the newly logged-in connector.
            Assert.Equal(3, connector.ConnectionRequests);
        }

        [Fact]
        public void A_refused_login_leaves_the_context_as_it_was()
        {
            var context = ApplicationContext.Create();
            context.Login(new Ui_Connector(), "OLReweAbf", 1, "sa", "", out _);
            var connector = context.CurrentSageConnector;
            var provider = context.PrintProcessProvider;

            Assert.False(context.Login(new Ui_Connector { LoginError = "Benutzer unbekannt" }, "OLReweAbf", 2, "x", "", out var error));

            Assert.Equal("Benutzer unbekannt", error);
            Assert.Same(connector, context.CurrentSageConnector);
            // Same instances: a failed login replaces neither the connector nor the providers
            // built on it.
            Assert.Same(provider, context.PrintProcessProvider);
        }
    }
}
