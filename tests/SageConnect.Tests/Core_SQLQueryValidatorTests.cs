/*
 * Verifies that SQLQueryValidator.TestSyntax splits a script at lines reading GO, in either case,
 * and tests each batch on its own.
 */
using System;
using System.Linq;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Provider;
using Xunit;

namespace SageConnect.Tests
{
    public class Core_SQLQueryValidatorTests
    {
        [Fact]
        public void TestSyntax_ChecksEachBatchBetweenGoLinesOnItsOwn()
        {
            var script = string.Join(Environment.NewLine, "/*** Kopf", "SELECT 1", "GO", "", "SELECT 2", "go", "SELECT 3");

            // No server here: every batch that reaches the connection reports the connection's error.
            var (valid, errors) = new SQLQueryValidator(new Core_TestFramework(), LogProvider.DefaultLogger).TestSyntax(script);

            Assert.False(valid);
            // One error line per batch, so three lines show that the two GO lines cut the script
            // into three batches.
            Assert.Equal(3, errors.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
        }
    }
}
