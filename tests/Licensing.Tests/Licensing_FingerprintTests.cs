/*
 * Checks that FingerprintBuilder's hash over appended texts repeats for equal input and changes
 * when any text changes, when the same characters are split differently ("ab","c" against
 * "a","bc"), and when null is appended instead of an empty string.
 */
using Checksums;
using Xunit;

namespace Licensing.Tests
{
    public class Licensing_FingerprintTests
    {
        private static string Hash(params string[] values)
        {
            var builder = new FingerprintBuilder();
            foreach (var value in values)
                builder.AppendText(value);
            return builder.GetHash();
        }

        [Fact]
        public void Hash_IsRepeatable_AndChangesWithAnyValueOrBoundary()
        {
            Assert.Equal(Hash("L-1", "FULLMODE"), Hash("L-1", "FULLMODE"));
            Assert.NotEqual(Hash("L-1", "FULLMODE"), Hash("L-1", "TESTMODE"));
            Assert.NotEqual(Hash("ab", "c"), Hash("a", "bc"));
            Assert.NotEqual(Hash(new string[] { null }), Hash(""));
        }
    }
}
