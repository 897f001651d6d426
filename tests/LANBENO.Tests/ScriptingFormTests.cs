using System.Linq;
using System.Windows.Forms;
using LANBENO.Common;
using Xunit;

namespace LANBENO.Tests
{
    public class ScriptingFormTests
    {
        /// <summary>
        /// The column order matches the LVISubItem indexes used below, as the DeviceIP column title
        /// check shows.
        /// </summary>
        public const string Header = "Selected;JumpServerList;Vendor;DeviceIP;HostName;ConnectionProtocol;Command;PrivilegedModeRequired;ReconnectRequired;RegExSearch;CustomActionID;RegexResult;CommandResult";

        public static string Line(string Selected, string DeviceIP, string Command)
        {
            // Thirteen fields with no relay and no privileged mode. Selected "yes" ticks the item.
            return Selected + ";;cisco;" + DeviceIP + ";host;Telnet;" + Command + ";no;no;;;;";
        }

        private static string[] Commands(ScriptManager Manager)
        {
            return Manager.GetItems().Select(item => item.SubItems[(int)LVISubItem.Command].Text).ToArray();
        }

        [Fact]
        public void NewScriptingFormTakesLines()
        {
            TestConfiguration.Use(null);
            using (MainForm main = new MainForm())
            {
                main.Show();
                ScriptManager manager = ScriptingFormManager.OpenNewScriptingForm();
                manager.UpdateHeader(Header.Split(';'));
                Assert.True(manager.AddEntry(Line("yes", "10.0.0.1", "show version")));
                // A line with only four fields is refused and adds nothing.
                Assert.False(manager.AddEntry("yes;;cisco;10.0.0.1"));

                ScriptListViewItem item = Assert.Single(manager.GetItems());
                Assert.True(item.Checked);
                Assert.Equal("10.0.0.1", item.SubItems[(int)LVISubItem.DeviceIP].Text);
                Assert.Equal("DeviceIP", item.ListView.Columns[(int)LVISubItem.DeviceIP].Text);
                Assert.Contains(manager, ScriptingFormManager.GetScriptManagers());
                Assert.False(manager.IsScriptSaved());
            }
        }

        [Fact]
        public void HeaderClicksSortHostsByAddress()
        {
            TestConfiguration.Use(null);
            using (MainForm main = new MainForm())
            {
                main.Show();
                ScriptingForm form = main.NewScriptingForm("sorting");
                ScriptManager manager = form._EntryManager;
                manager.AddEntry(Line("yes", "10.0.0.10", "a"));
                manager.AddEntry(Line("yes", "10.0.0.9", "b"));
                manager.AddEntry(Line("yes", "10.0.0.10", "c"));
                manager.AddEntry(Line("yes", "10.0.0.9", "d"));
                Assert.Equal(new[] { "a", "b", "c", "d" }, Commands(manager));

                // OnColumnClick is protected, so it is called by reflection to stand for a header
                // click.
                var onColumnClick = typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                onColumnClick.Invoke(form.lvScript, new object[] { new ColumnClickEventArgs((int)LVISubItem.DeviceIP) });
                Assert.Equal(new[] { "b", "d", "a", "c" }, Commands(manager));
                onColumnClick.Invoke(form.lvScript, new object[] { new ColumnClickEventArgs((int)LVISubItem.DeviceIP) });
                Assert.Equal(new[] { "a", "c", "b", "d" }, Commands(manager));
            }
        }

        [Fact]
        public void ChangeScriptLinesChangesTickedFieldsOfSelectedLines()
        {
            // The only relay profile, which becomes index 0 in the dialog's list.
            TestConfiguration.Use("<JumpServers><ProfileName>Default</ProfileName><IPAddress>10.0.0.254</IPAddress><HostName>relay</HostName></JumpServers>");
            using (MainForm main = new MainForm())
            {
                main.Show();
                ScriptingForm form = main.NewScriptingForm(null);
                form._EntryManager.AddEntry(Line("yes", "10.0.0.1", "show version"));
                form._EntryManager.AddEntry(Line("no", "10.0.0.2", "show version"));
                using (ChangeScriptLines dialog = new ChangeScriptLines())
                {
                    // The dialog is shown so its named controls exist and can be looked up.
                    dialog.Show();
                    ((ComboBox)dialog.Controls["cbxJumpServers"]).SelectedIndex = 0;
                    ((CheckBox)dialog.Controls["cbChangeJumpserver"]).Checked = true;
                    dialog.Controls["tbCommand"].Text = "show clock";
                    // Only the line selected with "yes" takes the relay address and the new
                    // command. The "no" line keeps its values, and the protocol stays Telnet.
                    dialog.ChangeList(form.lvScript.Items);
                }

                ScriptListViewItem[] items = form._EntryManager.GetItems().ToArray();
                Assert.Equal("10.0.0.254", items[0].SubItems[(int)LVISubItem.JumpServerList].Text);
                Assert.Equal("show clock", items[0].SubItems[(int)LVISubItem.Command].Text);
                Assert.Equal("Telnet", items[0].SubItems[(int)LVISubItem.ConnectionProtocol].Text);
                Assert.Equal("", items[1].SubItems[(int)LVISubItem.JumpServerList].Text);
                Assert.Equal("show version", items[1].SubItems[(int)LVISubItem.Command].Text);
            }
        }
    }
}
