using System.IO;
using System.Linq;
using LANBENO.Common;
using Xunit;

namespace LANBENO.Tests
{
    /// <summary>
    /// Writes a configuration file into a working directory of its own and points the settings at it.
    /// </summary>
    static class TestConfiguration
    {
        public static string Use(string Tables)
        {
            // Each call gets a new random directory, so no test sees a file from another.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // With null no file is written, and the managers fall back to their defaults.
            if (Tables != null)
                File.WriteAllText(Path.Combine(dir, "LANBENOConfiguration.xml"), "<LANBENODataSet>" + Tables + "</LANBENODataSet>");
            LANBENO.Common.Properties.Settings.Default.WorkingDirectory = dir;
            // The caches are cleared after the directory switch. Each Use must give answers from
            // its own file.
            VendorsManager.ClearCache();
            JumpServersManager.ClearCache();
            HostsManager.ClearCache();
            return dir;
        }
    }

    /// <summary>
    /// All tests share the one Settings.Default.WorkingDirectory. The assembly attribute turns off
    /// parallel runs, so one test's Use cannot switch another's configuration.
    /// </summary>
    public class ConfigurationTests
    {
        [Fact]
        public void VendorsManagerGivesDefaultsAndConfiguredVendors()
        {
            TestConfiguration.Use(null);
            Assert.Equal(new[] { "cisco", "huawei" }, VendorsManager.SupportedVendors());
            Assert.Equal("#", VendorsManager.GetElevatedPrompt("cisco"));
            Assert.Equal(">", VendorsManager.GetNormalPrompt("cisco"));

            // A configured Vendors table replaces the defaults; afterwards only acme is listed.
            TestConfiguration.Use("<Vendors><VendorName>acme</VendorName><ExitCommand>logout</ExitCommand><PrivilegedModePrompt>$</PrivilegedModePrompt>" +
                                  "<LogonUsernamePrompts>;login:;</LogonUsernamePrompts></Vendors>");
            Assert.Equal(new[] { "acme" }, VendorsManager.SupportedVendors());
            Assert.Equal("logout", VendorsManager.GetExitCommand("acme"));
            Assert.Equal("$", VendorsManager.GetElevatedPrompt("acme"));
            // The ';' around the configured prompt are trimmed away.
            Assert.Equal("login:", VendorsManager.GetLogonUsernamePrompts("acme"));
            // A missing element and an unknown vendor both give an empty string, not null.
            Assert.Equal(string.Empty, VendorsManager.GetTermLenZeroCommand("acme"));
            Assert.Equal(string.Empty, VendorsManager.GetExitCommand("unknown"));
        }

        [Fact]
        public void JumpServersManagerGivesSettingsAndChains()
        {
            TestConfiguration.Use(
                "<JumpServers><ProfileName>Default</ProfileName><IPAddress>10.0.0.1</IPAddress><Username>relayuser</Username></JumpServers>" +
                "<JumpServers><ProfileName>Default</ProfileName><IPAddress>10.0.0.2</IPAddress><ReachableFrom>10.0.0.1</ReachableFrom></JumpServers>" +
                "<JumpServers><ProfileName>Default</ProfileName><IPAddress>10.0.0.10</IPAddress><ReachableFrom>10.0.0.1</ReachableFrom></JumpServers>" +
                "<JumpServers><ProfileName>Default</ProfileName><IPAddress>10.0.0.3</IPAddress><ReachableFrom>10.0.0.4</ReachableFrom></JumpServers>" +
                "<JumpServers><ProfileName>Default</ProfileName><IPAddress>10.0.0.4</IPAddress><ReachableFrom>10.0.0.3</ReachableFrom></JumpServers>" +
                "<ScriptSetting><ProfileName>Default</ProfileName><JumpServerUsername>scriptuser</JumpServerUsername><JS_TelnetCommand>telnet {0}</JS_TelnetCommand></ScriptSetting>");
            Assert.Equal("relayuser", JumpServersManager.GetJumpServerSettings("10.0.0.1").Username);
            LANBENODataSet.JumpServersRow unknown = JumpServersManager.GetJumpServerSettings("10.9.9.9");
            // An address with no JumpServers row falls back to the ScriptSetting row's username
            // and telnet command.
            Assert.Equal("scriptuser", unknown.Username);
            Assert.Equal("telnet {0}", unknown.TelnetCommand);

            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, JumpServersManager.GetJumpServerChain("Default", "10.0.0.2").Split(';').Select(hop => hop.Trim()));
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.10" }, JumpServersManager.GetJumpServerChain("Default", "10.0.0.10").Split(';').Select(hop => hop.Trim()));
            Assert.StartsWith("Recursion error", JumpServersManager.GetJumpServerChain("Default", "10.0.0.3"));
        }

        [Fact]
        public void HostsManagerGetsDeletesAndNamesHosts()
        {
            TestConfiguration.Use(
                "<FavHosts><ProfileName>Default</ProfileName><DeviceName>r1</DeviceName></FavHosts>" +
                "<FavHosts><ProfileName>Default</ProfileName><DeviceName>r2</DeviceName></FavHosts>" +
                "<FavHosts><ProfileName>Other</ProfileName><DeviceName>r3</DeviceName></FavHosts>");
            Assert.Equal("r1", HostsManager.GetHost("r1", "Default").DeviceName);
            // A host matches only within its own profile.
            Assert.Null(HostsManager.GetHost("r1", "Other"));
            Assert.Null(HostsManager.GetHost("r3", "Default"));
            // Names come from every profile.
            Assert.Equal(new[] { "r1", "r2", "r3" }, HostsManager.GetHostsNames());

            LANBENODataSet ds = SettingsManager.LoadDataset();
            // The delete works on the dataset passed in, and the listing reads that same dataset.
            HostsManager.DeleteHost("r2", "Default", ds);
            Assert.Equal(new[] { "r1", "r3" }, HostsManager.GetHostsNames(ds));
        }
    }
}
