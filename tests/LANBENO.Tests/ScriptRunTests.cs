using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANBENO.Common;
using LANBENO.ExtensionInterfaces;
using LANBENO.Stubs;
using Xunit;

namespace LANBENO.Tests
{
    public class ScriptRunTests
    {
        private const string Relay = "<JumpServers><ProfileName>Default</ProfileName><IPAddress>127.0.0.1:42312</IPAddress><Username>jumpuser</Username>" +
                                     "<Password>jumppw</Password><Protocol>Telnet</Protocol><ServerPrompt>JUMP&gt;</ServerPrompt><TelnetCommand>telnet {0}</TelnetCommand></JumpServers>";

        private static string Settings(string DevicePassword)
        {
            return "<ScriptSetting><ProfileName>Default</ProfileName><DeviceUsername>admin</DeviceUsername><DevicePassword>" + DevicePassword +
                   "</DevicePassword><EnablePassword>en</EnablePassword></ScriptSetting>";
        }

        /// <summary>
        /// Thirteen fields in header order. The last three (CustomActionID, RegexResult,
        /// CommandResult) are left empty for the run to fill.
        /// </summary>
        private static string Line(string JumpServer, string DeviceIP, string Command, string PrivilegedMode, string RegEx)
        {
            return "yes;" + JumpServer + ";cisco;" + DeviceIP + ";host;Telnet;" + Command + ";" + PrivilegedMode + ";no;" + RegEx + ";;;";
        }

        /// <summary>
        /// Pumps the form's messages, which the run's thread waits on, until Condition holds.
        /// </summary>
        private static void PumpUntil(Func<bool> Condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The 60-second cap makes a hung run fail at the assertion instead of blocking the
            // test. The last DoEvents flushes messages posted as the condition turned true.
            while (!Condition() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        private static NetworkDeviceStandIn[] StartDevices()
        {
            // R1 and R2 share the credentials that Settings("secret") supplies.
            NetworkDeviceStandIn[] devices =
            {
                new NetworkDeviceStandIn(42311, "R1", "admin", "secret", "en"),
                new NetworkDeviceStandIn(42312, "JUMP", "jumpuser", "jumppw", "en"),
                new NetworkDeviceStandIn(42313, "R2", "admin", "secret", "en")
            };
            foreach (NetworkDeviceStandIn device in devices) device.Start();
            return devices;
        }

        [Fact]
        public void RunReachesDevicesDirectlyAndThroughRelay()
        {
            TestConfiguration.Use(Relay + Settings("secret"));
            NetworkDeviceStandIn[] devices = StartDevices();
            try
            {
                using (MainForm main = new MainForm())
                {
                    main.Show();
                    ScriptManager manager = main.NewScriptingForm("run")._EntryManager;
                    manager.AddEntry(Line("", "127.0.0.1:42311", "show version", "yes", @"\d+ characters"));
                    manager.AddEntry(Line("127.0.0.1:42312", "127.0.0.1:42313", "show ip route", "no", @"\d+ words"));
                    bool finished = false;
                    manager.OnScriptFinished += (sender, e) => finished = true;
                    manager.ExecuteScript(false);
                    PumpUntil(() => finished);

                    Assert.True(finished);
                    ScriptListViewItem[] items = manager.GetItems().ToArray();
                    Assert.All(items, item => Assert.Equal(ScriptLineState.Success, item.State));
                    Assert.All(items, item => Assert.Equal(LogonResult.LoggedOn, item.LogonResult));
                    // The regex column keeps just the match from the command output, e.g. "12
                    // characters".
                    Assert.Equal("R1 output for 'show version': 12 characters, 2 words", items[0].SubItems[(int)LVISubItem.CommandResult].Text);
                    Assert.Equal("12 characters", items[0].SubItems[(int)LVISubItem.RegexResult].Text);
                    Assert.Equal("R2 output for 'show ip route': 13 characters, 3 words", items[1].SubItems[(int)LVISubItem.CommandResult].Text);
                    Assert.Equal("3 words", items[1].SubItems[(int)LVISubItem.RegexResult].Text);
                    Assert.Contains("R1#show version", manager.GetTerminalPane);
                    Assert.Contains("JUMP>telnet 127.0.0.1:42313", manager.GetTerminalPane);
                    Assert.Contains("Line 2: Success", manager.GetActionPane);
                }
            }
            finally
            {
                foreach (NetworkDeviceStandIn device in devices) device.Stop();
            }
        }

        [Fact]
        public void WrongPasswordFailsAndStopAbortsTheRun()
        {
            // No relay profile is given here. The device password "wrong" makes the logon to R1
            // fail.
            TestConfiguration.Use(Settings("wrong"));
            NetworkDeviceStandIn[] devices = StartDevices();
            try
            {
                using (MainForm main = new MainForm())
                {
                    main.Show();
                    ScriptManager manager = main.NewScriptingForm("stop")._EntryManager;
                    manager.AddEntry(Line("", "127.0.0.1:42311", "show version", "no", ""));
                    manager.AddEntry(Line("", "127.0.0.1:42313", "show version", "no", ""));
                    ScriptListViewItem[] items = manager.GetItems().ToArray();
                    items[1].IsBreakPoint = true;
                    bool finished = false, aborted = false;
                    manager.OnScriptFinished += (sender, e) => finished = true;
                    manager.OnScriptAborted += (sender, e) => aborted = true;
                    manager.ExecuteScript(false);
                    PumpUntil(() => items[0].State != ScriptLineState.Undetermined);
                    manager.StopScript();
                    PumpUntil(() => aborted);

                    Assert.True(aborted);
                    Assert.False(finished);
                    Assert.Equal(ScriptLineState.Error, items[0].State);
                    Assert.Equal(LogonResult.LogonFailed, items[0].LogonResult);
                    Assert.Equal(ScriptLineState.Undetermined, items[1].State);
                    Assert.Contains("Line 1: Error", manager.GetActionPane);
                }
            }
            finally
            {
                foreach (NetworkDeviceStandIn device in devices) device.Stop();
            }
        }

        [Fact]
        public void TerminalScreenBreaksLinesAndFindsStrings()
        {
            using (LANBENOTerminalScreen screen = new LANBENOTerminalScreen(0, null))
            {
                // "\r\n", a lone "\r" and a lone "\n" each end a line. The empty line from
                // "\r\n\r\n" is not kept, and the trailing "" is the open line after the last
                // break.
                foreach (char c in "a\r\n\r\nb\rc\n") screen.Append(c);
                Assert.Equal(new[] { "a", "b", "c", "" }, screen.Lines);
                // True as the second argument matches regardless of case, so "B" finds "b".
                Assert.True(screen.FindString("B", true, 0));
                Assert.False(screen.FindString("a", true, 0));
                Assert.False(screen.FindString("B", false, 0));
                // Index 2 is the open, empty line. Index 3 lies past the lines and gives null.
                Assert.Equal("", screen.LastLineAfter(2));
                Assert.Null(screen.LastLineAfter(3));

                // Past the internal length of 100000 lines, the lines that fall out are blanked.
                for (int i = 0; i < 100001; i++) { screen.Append('x'); screen.Append('\n'); }
                // After 100001 more lines, the early lines have fallen out of the buffer and read
                // as blank.
                Assert.Equal("", screen.Lines[1]);

                // A line break from another thread leaves the lines readable while the monitor's
                // thread is busy.
                using (ListView monitor = new ListView())
                {
                    monitor.CreateControl();
                    screen.SwitchOn(monitor);
                    // This thread is the monitor's thread and stays busy in Sleep and Join. The
                    // reader must still get the lines within 5 seconds. Pumping afterwards lets
                    // the monitor receive its two rows.
                    new Thread(() => { screen.Append('x'); screen.Append('\n'); }) { IsBackground = true }.Start();
                    Thread.Sleep(500);
                    Thread reader = new Thread(() => { var lines = screen.Lines; }) { IsBackground = true };
                    reader.Start();
                    Assert.True(reader.Join(5000));
                    PumpUntil(() => monitor.Items.Count == 2);
                    // Sub-item 2 holds the line's text.
                    Assert.Equal("x", monitor.Items[0].SubItems[2].Text);
                }
            }
        }
    }
}
