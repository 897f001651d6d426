using System;
using LANBENO.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANBENO.Tests
{
    public class CommonTests
    {
        [Fact]
        public void IPRangeCalculatorListsUsableHosts()
        {
            // A /30 gives its two usable hosts, without the network or broadcast address.
            // Surrounding spaces are trimmed.
            Assert.Equal(new[] { "10.1.1.1", "10.1.1.2" }, IPRangeCalculator.GetHostAddresses(" 10.1.1.0 ", 30));
            Assert.Equal(new[] { "10.1.1.7" }, IPRangeCalculator.GetHostAddresses("10.1.1.7", 32));
            // A host address where a /30 network is expected throws. An invalid octet gives an
            // empty list instead.
            Assert.Throws<FormatException>(() => IPRangeCalculator.GetHostAddresses("10.1.1.1", 30));
            Assert.Empty(IPRangeCalculator.GetHostAddresses("10.1.1.300", 30));
        }

        [Fact]
        public void HelperJoinsWithTrailingSeparatorAndDropsNul()
        {
            Assert.Equal("a,b,", Helper.ArrayToString(new[] { "a", "b" }, ","));
            Assert.Equal("a" + Environment.NewLine + "b" + Environment.NewLine, Helper.ListToString(new System.Collections.Generic.List<string> { "a", "b" }));
            Assert.Equal("ab", Helper.ArrayToString(new[] { 'a', '\0', 'b', '\0' }));
            Assert.Equal(string.Empty, Helper.ArrayToString((string[])null));
            Assert.Equal(string.Empty, Helper.ListToString(null, ";"));
        }
    }
}
