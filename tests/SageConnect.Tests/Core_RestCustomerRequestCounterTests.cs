/*
 * Checks that RestCustomerRequestCounter.IstAllowed counts calls per user and, at a limit of two,
 * refuses the third call for one user within a second while another user still passes.
 */
using System;
using System.Threading;
using Desk.SageConnect.Core.Rest;
using Xunit;

namespace SageConnect.Tests
{
    public class Core_RestCustomerRequestCounterTests
    {
        [Fact]
        public void IstAllowed_RefusesRequestsPastTheLimitWithinOneSecondPerUser()
        {
            var anna = new DefaultSageConnectRESTUserAuthentication(new RESTCustomer { UserName = "core-anna" });
            var bert = new DefaultSageConnectRESTUserAuthentication(new RESTCustomer { UserName = "core-bert" });
            while (DateTime.Now.Millisecond > 500) Thread.Sleep(10);

            // The wait above starts these calls early in a clock second, so none of them crosses
            // into the next second.
            Assert.True(RestCustomerRequestCounter.IstAllowed(anna, 2));
            Assert.True(RestCustomerRequestCounter.IstAllowed(anna, 2));
            Assert.False(RestCustomerRequestCounter.IstAllowed(anna, 2));
            Assert.True(RestCustomerRequestCounter.IstAllowed(bert, 2));
            // A null user is refused even though no calls have been counted for it.
            Assert.False(RestCustomerRequestCounter.IstAllowed(null, 2));
        }
    }
}
