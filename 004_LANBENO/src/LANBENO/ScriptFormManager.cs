/*
 * Finds script managers through Application.OpenForms. One method collects the manager of every
 * top-level scripting form, one asks the main form to open a new scripting form and returns its
 * manager, and one returns the manager of the main form's active MDI child when that child is a
 * scripting form. The abstract ScriptManager lists what callers can do to a script window: read
 * its name and saved state, fill and read entries, run, pause, resume and stop the script, and
 * listen for finished and aborted events. ScriptEventArgs adds nothing to EventArgs.
 */
using LANBENO.Common;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LANBENO
{
    public static class ScriptingFormManager
    {
        /// <summary>
        /// Builds a new list on each call, so callers may change it freely; it is empty when no
        /// top-level ScriptingForm is open.
        /// </summary>
        public static List<ScriptManager> GetScriptManagers()
        {
            List<ScriptManager> allEntryManagers = new List<ScriptManager>();
            foreach (Form openForm in Application.OpenForms) //MDI children are not counted
                if (openForm is ScriptingForm) //no need to check for null)            
                    allEntryManagers.Add((openForm as ScriptingForm)._EntryManager);

            return allEntryManagers;//could be 0
        }

        public static ScriptManager OpenNewScriptingForm()
        {
            ScriptManager openScriptingFM = null;
            MainForm grandParentMainForm = null;
            // The loop does not stop at the first match, so with several MainForm instances open
            // the one kept is the one nearest index 0.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form openForm = Application.OpenForms[i];
                if (openForm is MainForm)
                {
                    grandParentMainForm = openForm as MainForm;
                }
            }

            // Needs a MainForm among the open forms, or grandParentMainForm is null here; the
            // result is null when NewScriptingForm returns null.
            ScriptingForm sf = grandParentMainForm.NewScriptingForm(null);
            openScriptingFM = sf == null ? null : sf._EntryManager;
            return openScriptingFM;
        }
        /// <summary>
        /// Gets the script manager of the active scripting form of the main form (one per app)
        /// Null otherwise. 
        /// </summary>
        /// <returns>Active script manager or null.</returns>
        public static ScriptManager GetActiveScriptingFormManager()
        {
            ScriptManager c = null;
            // Only the first MainForm in the collection is examined, because the loop breaks after
            // it whether or not it has a scripting child.
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is MainForm)
                {
                    Form activeMdiChild = openForm.ActiveMdiChild; //if any
                    // The result is null when the main form has no active MDI child or the active
                    // child is some other form type.
                    if (activeMdiChild is ScriptingForm)
                    {
                        c = (activeMdiChild as ScriptingForm)._EntryManager;
                    }
                    break;
                }
            }
            return c;
        }


    }


    /// <summary>
    /// Abstract class to use for the script management from PF
    /// Changes from PF to ScriptManager must go via this class
    /// </summary>
    public abstract class ScriptManager
    {              

        public abstract string GetScriptName();

        public abstract void CloseForm(bool NotifyUser = true);

        public abstract void SetScriptSaved();

        public abstract bool IsScriptSaved();

        public abstract void ClearItems();

        public abstract void BeginAddingEntries();

        public abstract void EndAddingEntries();

        public abstract void UpdateHeader(string[] Header);

        /// <summary>
        /// ScriptLineState defaults to Undetermined, and both colors default to null when the
        /// caller gives none.
        /// </summary>
        public abstract bool AddEntry(string scriptLine, ScriptLineState sls = ScriptLineState.Undetermined, Color? ForeColor = null, Color? BackColor = null);

        public abstract List<ScriptListViewItem> GetItems();


        public abstract void ExecuteScript(bool NotifyUser = true);

        public abstract void StopScript();

        public abstract void PauseScript();

        public abstract void ResumeScript();

                

        public abstract string GetActionPane { get;}

        public abstract string GetTerminalPane { get; }

        public delegate void ScriptFinished(object sender, ScriptEventArgs e);
        /// <summary>
        /// Events use the nested delegate types, so a handler gets the sender and a
        /// ScriptEventArgs.
        /// </summary>
        public abstract event ScriptFinished OnScriptFinished;

        public delegate void ScriptAborted(object sender, ScriptEventArgs e);
        public abstract event ScriptAborted OnScriptAborted;

    }

    public class ScriptEventArgs : System.EventArgs
    {
    }
}
