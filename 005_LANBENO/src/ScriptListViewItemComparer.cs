using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Net;

namespace LANBENO
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ScriptListViewItemComparer : IComparer
    {
        public int sortByColumnID = 0;
        public ScriptListViewSortOrder sortOrder = ScriptListViewSortOrder.Ascending;

        public void ChangeSortOrder()
        {
            if (sortOrder == ScriptListViewSortOrder.Ascending)
                sortOrder = ScriptListViewSortOrder.Descending;
            else
                sortOrder = ScriptListViewSortOrder.Ascending;
        }

        /// <summary>
        /// Items that are not both grouped return 0, so they are never reordered relative to each
        /// other.
        /// </summary>
        public int Compare(object x, object y)
        {
            int result = 0;
            if (x is ScriptListViewItem & y is ScriptListViewItem)
            {
                string x_s = string.Empty;
                string y_s = string.Empty;
                ScriptListViewItem s1 = x as ScriptListViewItem;
                ScriptListViewItem s2 = y as ScriptListViewItem;

                // The non-short-circuit & evaluates every operand, so both items must be grouped
                // and have a master.
                if ((s1.HostGroupMasterIndex > -1) &
                    (s2.HostGroupMasterIndex > -1) & 
                    (s1.HostGroupMaster != null) &
                    (s2.HostGroupMaster != null))
                {
                    ScriptListViewItem s1m = s1.HostGroupMaster;
                    // Groups are ordered by the master's text in the chosen column, so every line
                    // of a host sorts with its host.
                    x_s = s1m.SubItems[sortByColumnID].Text;
                    ScriptListViewItem s2m = s2.HostGroupMaster;
                    y_s = s2m.SubItems[sortByColumnID].Text;

                    // same group
                    if (s1.HostGroupMasterIndex == s2.HostGroupMasterIndex)
                    {
                        // Lines of one host keep their original order and are not flipped by a
                        // descending sort.
                        result = s1.OrganicIndex.CompareTo(s2.OrganicIndex);
                    }
                    else
                    {
                        try
                        {                
                            // IP address comparison
                            IPAddress ipx;
                            IPAddress ipy;

                            if (IPAddress.TryParse(x_s, out ipx) & IPAddress.TryParse(y_s, out ipy))
                            {
                                string[] ipx_nodes = x_s.Split('.');
                                string[] ipy_nodes = y_s.Split('.');

                                for (int i = 0; i < 4; i++)
                                {
                                    // An address without four dot-separated parts throws here and
                                    // falls back to the text comparison below.
                                    int nx = int.Parse(ipx_nodes[i]);
                                    int ny = int.Parse(ipy_nodes[i]);
                                    result = nx.CompareTo(ny);

                                    if (result != 0)
                                        break;
                                }
                            }
                            else
                                // alphabetical comparison
                                result = x_s.CompareTo(y_s);
                        }
                        catch
                        {
                            // alphabetical comparison
                            result = x_s.CompareTo(y_s);
                        }

                        // secondary comparisons                    
                        if (result == 0)
                            result = s1.HostGroupMasterIndex.CompareTo(s2.HostGroupMasterIndex);

                        // Only the order between groups is reversed.
                        if (this.sortOrder == ScriptListViewSortOrder.Descending)
                            result = -1 * result;
                    }
                }
            }
            return result;
        }
    }
}
