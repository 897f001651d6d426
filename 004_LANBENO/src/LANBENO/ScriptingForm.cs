using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANBENO.Common;

namespace LANBENO
{
    /// <summary>
    /// MDI child holding one script: its lines as ScriptListViewItems, the terminal monitor and the
    /// action pane. Callers reach it through its ScriptManager, _EntryManager.
    /// </summary>
    public partial class ScriptingForm : Form
    {
        /// <summary>
        /// Owns the script's line list, save state and run control; the form exposes nothing else
        /// to callers.
        /// </summary>
        internal ScriptManager _EntryManager;
        internal ScriptRunner _Runner;
        private ScriptListViewItemComparer comparer = null;
        /// <summary>
        /// The first line of each DeviceIP, the master of its host group.
        /// </summary>
        private Dictionary<string, ScriptListViewItem> hostGroupMasters = new Dictionary<string, ScriptListViewItem>();
        private bool scriptSaved = true;

        public ScriptingForm(string ScriptName)
        {
            InitializeComponent();
            this.Text = ScriptName;
            // One column per LVISubItem value, in enum order. UpdateHeader relies on this order
            // when it relabels them.
            foreach (LVISubItem column in Enum.GetValues(typeof(LVISubItem)))
                lvScript.Columns.Add(column.ToString(), 100);
            _Runner = new ScriptRunner(this);
            _EntryManager = new EntryManager(this);
        }

        /// <summary>
        /// The first click on a column sorts by it; another click on the same column reverses the
        /// order.
        /// </summary>
        private void lvScript_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A click on the column already sorted flips the order. A click on any other column
            // starts a new ascending comparer.
            if (comparer != null && comparer.sortByColumnID == e.Column)
                comparer.ChangeSortOrder();
            else
                comparer = new ScriptListViewItemComparer() { sortByColumnID = e.Column };
            lvScript.ListViewItemSorter = comparer;
            lvScript.Sort();
        }

        private void lvScript_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            scriptSaved = false;
        }

        private void tsmiModifyLines_Click(object sender, EventArgs e)
        {
            using (ChangeScriptLines dlg = new ChangeScriptLines())
            {
                // FocusedItem can be null, or not a ScriptListViewItem; either way CurrentItem
                // gets null.
                dlg.CurrentItem = lvScript.FocusedItem as ScriptListViewItem;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    dlg.ChangeList(lvScript.Items);
                    scriptSaved = false;
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops any run before the form is gone, since the runner was built with this form.
            _Runner.Stop();
            base.OnFormClosed(e);
        }

        private class EntryManager : ScriptManager
        {
            private ScriptingForm form;

            public EntryManager(ScriptingForm Form)
            {
                form = Form;
            }

            public override string GetScriptName()
            {
                return form.Text;
            }

            public override void CloseForm(bool NotifyUser = true)
            {
                // Closes when NotifyUser is false or the script is saved. Otherwise it closes only
                // after the user answers Yes.
                if (NotifyUser && !form.scriptSaved &&
                    MessageBox.Show(string.Format("The script {0} is not saved. Do you want to close it anyway ?", form.Text), "Close script", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                form.Close();
            }

            public override void SetScriptSaved()
            {
                form.scriptSaved = true;
            }

            public override bool IsScriptSaved()
            {
                return form.scriptSaved;
            }

            public override void ClearItems()
            {
                // Both are cleared together, so no master is left pointing at an item that was
                // removed. Even an empty list counts as unsaved afterwards.
                form.lvScript.Items.Clear();
                form.hostGroupMasters.Clear();
                form.scriptSaved = false;
            }

            public override void BeginAddingEntries()
            {
                form.lvScript.BeginUpdate();
            }

            public override void EndAddingEntries()
            {
                form.lvScript.EndUpdate();
            }

            /// <summary>
            /// Header is in InputFileHeader order; Selected, at 0, has no column of its own.
            /// </summary>
            public override void UpdateHeader(string[] Header)
            {
                // Header[0] is Selected, so Header[i] labels column i-1. Fields beyond the column
                // count are ignored, and a Header of length 0 or 1 changes nothing.
                for (int i = 1; i < Header.Length && i <= form.lvScript.Columns.Count; i++)
                    form.lvScript.Columns[i - 1].Text = Header[i];
            }

            /// <summary>
            /// scriptLine holds the fields in InputFileHeader order, separated by ';'.
            /// </summary>
            public override bool AddEntry(string scriptLine, ScriptLineState sls = ScriptLineState.Undetermined, Color? ForeColor = null, Color? BackColor = null)
            {
                string[] fields = scriptLine.Split(';');
                // A line with fewer than 13 fields is refused and adds nothing.
                if (fields.Length < 13) return false;

                ScriptListViewItem item = new ScriptListViewItem();
                item.Text = fields[(int)InputFileHeader.JumpServerList];
                for (int i = (int)InputFileHeader.Vendor; i <= (int)InputFileHeader.CommandResult; i++)
                    item.SubItems.Add(fields[i]);
                // Only "yes", after trimming and in any case, ticks the line; any other value
                // leaves it unticked.
                item.Checked = fields[(int)InputFileHeader.Selected].Trim().ToLower() == "yes";
                item.State = sls;
                if (ForeColor.HasValue) item.ForeColor = ForeColor.Value;
                if (BackColor.HasValue) item.BackColor = BackColor.Value;
                // Both are fixed when the line is added and are not changed by sorting. The third
                // line added gets OrganicIndex 2 and LineNumber 3.
                item.OrganicIndex = form.lvScript.Items.Count;
                item.LineNumber = item.OrganicIndex + 1;

                string deviceIP = fields[(int)InputFileHeader.DeviceIP];
                if (!form.hostGroupMasters.ContainsKey(deviceIP)) form.hostGroupMasters.Add(deviceIP, item);
                item.HostGroupMaster = form.hostGroupMasters[deviceIP];
                item.HostGroupMasterIndex = item.HostGroupMaster.OrganicIndex;

                form.lvScript.Items.Add(item);
                // Every added line marks the script unsaved, so a loaded script reads as saved
                // only once SetScriptSaved follows.
                form.scriptSaved = false;
                return true;
            }

            public override List<ScriptListViewItem> GetItems()
            {
                return form.lvScript.Items.Cast<ScriptListViewItem>().ToList();
            }

            /// <summary>
            /// Runs the ticked lines in list order on a background thread; does nothing while a run
            /// is going on.
            /// </summary>
            public override void ExecuteScript(bool NotifyUser = true)
            {
                if (form._Runner.IsRunning) return;
                // The ticked lines are taken once, in the list's current sorted order. Ticks
                // changed during the run do not change what runs.
                form._Runner.Start(GetItems().Where(item => item.Checked).ToList(), aborted =>
                {
                    // Both events are raised on the thread that ScriptRunner calls back on. Only
                    // the message box is passed to the UI thread, through BeginInvoke.
                    if (aborted)
                    {
                        if (OnScriptAborted != null) OnScriptAborted(this, new ScriptEventArgs());
                    }
                    else
                    {
                        if (OnScriptFinished != null) OnScriptFinished(this, new ScriptEventArgs());
                        if (NotifyUser)
                            form.BeginInvoke(new MethodInvoker(() => MessageBox.Show(string.Format("The script {0} has finished.", form.Text), "Script finished", MessageBoxButtons.OK, MessageBoxIcon.Information)));
                    }
                });
            }

            public override void StopScript()
            {
                form._Runner.Stop();
            }

            public override void PauseScript()
            {
                form._Runner.Pause();
            }

            public override void ResumeScript()
            {
                form._Runner.Resume();
            }

            public override string GetActionPane
            {
                get { return form.tbActions.Text; }
            }

            public override string GetTerminalPane
            {
                // Before the runner has a Screen, this gives an empty string.
                get { return form._Runner.Screen == null ? string.Empty : Helper.ListToString(form._Runner.Screen.Lines); }
            }

            public override event ScriptFinished OnScriptFinished;

            public override event ScriptAborted OnScriptAborted;
        }
    }
}
