using System.Windows.Forms;
using LANBENO.ExtensionInterfaces;

namespace LANBENO
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ScriptListViewItem : ListViewItem
    {
        /// <summary>
        /// Position of the line in the script as loaded; the comparer uses it to keep lines of one
        /// host group in this order.
        /// </summary>
        public int OrganicIndex;
        /// <summary>
        /// Compare only groups items whose index is above -1 and whose master is set.
        /// </summary>
        public int HostGroupMasterIndex = -1;
        public ScriptListViewItem HostGroupMaster = null;

        public bool IsBreakPoint = false;        
        public ScriptLineState State = ScriptLineState.Undetermined;
        public int LineNumber = -1;
        public LogonResult LogonResult;
    }
}
