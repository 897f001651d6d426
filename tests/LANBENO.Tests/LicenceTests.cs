using System;
using LANBENO.Stubs;
using LicenceService;
using Xunit;

namespace LANBENO.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void LicenceRequestToTheStandInIsRefused()
        {
            // Stopped in finally so the port is released for the next test even when the assertion
            // throws.
            LicenseServerStandIn server = new LicenseServerStandIn("http://127.0.0.1:18733/");
            server.Start();
            try
            {
                using (LANBENO.LicSvr.LicensesSoapClient client = new LANBENO.LicSvr.LicensesSoapClient())
                    Assert.Equal(string.Empty, client.GetLicenseEx("Jane Doe", "jane@example.org", "ACT-1", "made-up-reference"));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ResultCodesOfForeignExpiredAndEmptyLicences()
        {
            // Checked against reference B, a licence made for reference A gives -1. A licence
            // whose time lies a day back gives -2 even though its reference is also wrong, so
            // expiry outranks the mismatch. An empty string gives 0.
            string foreign = SClass.GenerateLicenseStr("made-up-reference-A", 0, "Jane Doe", "jane@example.org", "ACT-1");
            Assert.Equal(-1, SClass.CheckLicenseResultCode(foreign, "made-up-reference-B"));
            string expired = SClass.GenerateLicenseStr("made-up-reference-A", DateTime.Now.AddDays(-1).ToFileTimeUtc(), "Jane Doe", "jane@example.org", "ACT-1");
            Assert.Equal(-2, SClass.CheckLicenseResultCode(expired, "made-up-reference-B"));
            Assert.Equal(0, SClass.CheckLicenseResultCode(string.Empty, "made-up-reference-B"));
        }
    }
}
