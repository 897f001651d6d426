/*
 * Bulk-edits columns of script list rows. The constructor loads a dataset and fills the custom
 * action and jump server pickers with rows belonging to the current config profile. ChangeList
 * then overwrites only the columns whose checkbox is ticked, and only on rows within the chosen
 * scope. Editing any input ticks its checkbox through the change handlers below.
 */
using System.Windows.Forms;
using System.Linq;
using LANBENO.Common;

namespace LANBENO
{
    public partial class ChangeScriptLines : Form
    {
        private LANBENODataSet localDS;

        public ChangeScriptLines()
        {
            InitializeComponent();
            //setup default of protocols
            cbxProtocol.SelectedIndex = 0;
            //copy the profile data
            localDS = new LANBENODataSet();
            LANBENO.Common.SettingsManager.LoadDataset(ref localDS);

            var customactions =
                from cahandler in localDS.CustomActionHandlers
                where cahandler.ProfileName == LANBENO.Common.Properties.Settings.Default.ConfigProfileName
                select cahandler;
            foreach (LANBENODataSet.CustomActionHandlersRow cahandler in customactions)
                cbxCAID.Items.Add(cahandler.CustomActionID);

            var servers =
                from jumpserver in localDS.JumpServers
                where jumpserver.ProfileName == LANBENO.Common.Properties.Settings.Default.ConfigProfileName
                select jumpserver;
            // SelectedValue later yields each row's IPAddress because ValueMember is IPAddress.
            cbxJumpServers.DataSource = servers.ToList<LANBENODataSet.JumpServersRow>();
            
            // setup checkbox's default value after data initialized
            cbChangeJumpserver.Checked = false;
            // Setting SelectedIndex and DataSource above can raise the change handlers, which tick
            // boxes, so they are cleared here once the data is in place.
            cbChangeProtocol.Checked = false;
            cbChangeCAID.Checked = false;
        }

        public ScriptListViewItem CurrentItem { get; set; }

        public void ChangeList(ListView.ListViewItemCollection items)
        {
            foreach (ListViewItem item in items)
            {
                // && binds tighter than ||, so "selected lines" means items whose checkbox is
                // ticked, not the ListView selection. If CurrentItem is null, "current line"
                // changes nothing.
                if (rbSelectedLines.Checked && item.Checked ||
                    rbAllLines.Checked ||
                    rbCurrentLine.Checked && item == CurrentItem
                   )
                {
                    // SelectedValue is null when the typed text matches no row, so the raw text is
                    // used instead.
                    string jumpserver = cbxJumpServers.SelectedValue == null ? cbxJumpServers.Text : (string)cbxJumpServers.SelectedValue;
                    // Column indices are fixed: 0 jump server, 4 protocol, 5 command, 9 custom
                    // action ID, 11 result. An item with fewer subitems throws when a later column
                    // is ticked.
                    if (cbChangeJumpserver.Checked)
                        item.SubItems[0].Text = jumpserver;
                    if (cbChangeProtocol.Checked)
                        item.SubItems[4].Text = cbxProtocol.Text;
                    if (cbChangeCommand.Checked)
                        item.SubItems[5].Text = tbCommand.Text;
                    if (cbChangeCAID.Checked)
                        item.SubItems[9].Text = cbxCAID.Text;
                    if (cbChangeResult.Checked)
                        item.SubItems[11].Text = tbCommandResult.Text;
                }
            }
        }

        /// <summary>
        /// Shows the IP alone, or "ip ( host )" when a host name exists.
        /// </summary>
        private void cbxJumpServers_Format(object sender, ListControlConvertEventArgs e)
        {
            string ipaddress = ((LANBENODataSet.JumpServersRow)e.ListItem).IPAddress;
            string hostname = ((LANBENODataSet.JumpServersRow)e.ListItem).HostName;
            if (string.IsNullOrEmpty(hostname))
                e.Value = ipaddress;
            else
                e.Value = string.Format("{0} ( {1} )", ipaddress, hostname);
        }

        /// <summary>
        /// Each handler ticks its matching box, so an edited value is applied without a separate
        /// click.
        /// </summary>
        private void cbxJumpServers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cbChangeJumpserver.Checked = true;
        }

        private void cbxProtocol_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cbChangeProtocol.Checked = true;
        }

        private void tbCommand_TextChanged(object sender, System.EventArgs e)
        {
            cbChangeCommand.Checked = true;
        }

        private void cbxCAID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cbChangeCAID.Checked = true;
        }

        private void tbCommandResult_TextChanged(object sender, System.EventArgs e)
        {
            cbChangeResult.Checked = true;
        }
    }
}
