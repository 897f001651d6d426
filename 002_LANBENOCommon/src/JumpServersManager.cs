using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANBENO.Common.Properties;
using System.Windows.Forms;


namespace LANBENO.Common
{
    public static class JumpServersManager
    {
        /// <summary>
        /// Builds a detached row: NewJumpServersRow does not add it to the table. It only has the
        /// current profile name set. With a null dataset it is created from a throwaway
        /// LANBENODataSet.
        /// </summary>
        public static LANBENODataSet.JumpServersRow DefaultJumpServerSettings(LANBENODataSet ds)
        {
            if (ds == null) ds = new LANBENODataSet();
            LANBENODataSet.JumpServersRow jumpserver = ds.JumpServers.NewJumpServersRow();
            jumpserver.ProfileName = Properties.Settings.Default.ConfigProfileName;

            return jumpserver;
        }

        internal static Hashtable JumpserverCache = null; /* This variable holds a cache of jump server configurations/scripts in order to speed up the whole process. */
        /// <summary>
        /// Guards JumpserverCache. Both the lookup and ClearCache take it, so a lookup never sees
        /// the cache being replaced halfway.
        /// </summary>
        internal static object lckJumpServersManager = new object();

        /// <summary>
        /// Returns the relay row for the current profile. If there is no row, it uses script
        /// defaults. If the dataset fails to load or the query fails, it returns a blank default
        /// row. It never returns null from these paths.
        /// </summary>
        public static LANBENODataSet.JumpServersRow GetJumpServerSettings(string JumpServerIP, LANBENODataSet ds = null)
        {
            // The whole lookup runs under the lock, including the error dialog below. Other
            // callers wait until the dialog is closed.
            lock (lckJumpServersManager)
            {
                #region First, make parameters consistent

                LANBENODataSet.JumpServersRow jumpserverrow = null;

                #endregion





                #region Check current configuration

                // The profile is trimmed here and in the query, so the cache key and the filter
                // agree.
                string CurrentProfile = Properties.Settings.Default.ConfigProfileName.Trim();

                if (JumpserverCache == null) JumpserverCache = new Hashtable();

                if (JumpserverCache.ContainsKey(CurrentProfile
                                                + ":" + JumpServerIP))
                {
                    jumpserverrow = (LANBENODataSet.JumpServersRow)JumpserverCache[CurrentProfile
                                                                               + ":" + JumpServerIP];
                }
                else
                {

                    try
                    {
                        // Load dataset
                        if (ds == null)
                            ds = SettingsManager.LoadDataset();

                        try
                        {
                            // Both sides are trimmed, so stored addresses with stray spaces still
                            // match.
                            IEnumerable<LANBENODataSet.JumpServersRow> jumpserverrows =
                                                                                    ds.JumpServers.AsEnumerable()
                                                                                              .Where(js => js.IPAddress.Trim() == JumpServerIP.Trim() &
                                                                                                           js.ProfileName.Trim() == CurrentProfile
                                                                                              );

                            // No row for this relay: copy the relay login and command settings
                            // from the current script. The row stays detached and is not cached,
                            // so a row added later is picked up without ClearCache.
                            if (jumpserverrows.Count() == 0)
                            {
                                #region if no jumpserver settings was found, then take the default one

                                LANBENODataSet.ScriptSettingRow script;
                                script = SettingsManager.GetCurrentScriptSettings(ds);

                                jumpserverrow = ds.JumpServers.NewJumpServersRow();
                                jumpserverrow.Username = script.JumpServerUsername;
                                jumpserverrow.Password = script.JumpServerPassword;
                                jumpserverrow.Protocol = script.JumpServerProtocol;
                                jumpserverrow.ServerPrompt = script.JumpServerPrompt;
                                jumpserverrow.TelnetCommand = script.JS_TelnetCommand;
                                jumpserverrow.SSHCommand = script.JS_SSHCommand;
                                jumpserverrow.Pingtemplate = script.PingTemplate;

                                #endregion
                            }
                            // The normal case. Only this branch stores into the cache, and only
                            // when the key is absent.
                            if (jumpserverrows.Count() == 1)
                            {
                                jumpserverrow = jumpserverrows.ElementAt<LANBENODataSet.JumpServersRow>(0);

                                if (!String.IsNullOrEmpty(jumpserverrow.Password))
                                    jumpserverrow.Password = jumpserverrow.Password;

                                if (!JumpserverCache.ContainsKey(CurrentProfile
                                               + ":" + JumpServerIP))
                                                        JumpserverCache.Add(CurrentProfile
                                                                                + ":" + JumpServerIP, jumpserverrow);

                            }
                            // Duplicates are a configuration error. The user is told, and a blank
                            // default row is returned uncached, so the dialog shows again on each
                            // lookup.
                            if (jumpserverrows.Count() > 1)
                            {
                                jumpserverrow = DefaultJumpServerSettings(ds);
                                MessageBox.Show(string.Format("LANBENO configuration error :" +
                                                              " multiple rows found for jump server {0} and profile {1}"
                                                              , JumpServerIP
                                                              , Properties.Settings.Default.ConfigProfileName),
                                                "Configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            // A failing query yields the blank default rather than an exception.
                            jumpserverrow = DefaultJumpServerSettings(ds);
                        }
                    }
                    catch
                    {
                        // Covers a failure to load the dataset.
                        jumpserverrow = DefaultJumpServerSettings(ds);
                    } // if the dataset could not be loaded
                }

                #endregion

                // return setting of the matching host
                return jumpserverrow;
            }
        }

        /// <summary>
        /// Gets the next jump server in the jump chain, by examining the 
        /// hierarchy of jumpservers. 
        /// The JumpServer with least ReachableFrom field set (recursively), 
        /// is returned as the first jump server.
        /// </summary>
        /// <param name="JumpServerIP">Host IP address (or JumpServer IP compiled with port number)</param>
        public static string GetJumpServerChain(string ProfileName, string JumpServerIP,
                                                LANBENODataSet.JumpServersDataTable jdt = null,
                                                string currentChain = "" )
        {
            
                // Prepare result string
                string result = JumpServerIP;

                // Check arguments
                if (jdt == null)
                {
                    // Loaded once at the top call. Recursive calls pass jdt down, so the whole
                    // chain is read from one table.
                    LANBENODataSet ds = SettingsManager.LoadDataset();
                    jdt = ds.JumpServers;
                }

                if (jdt != null)
                {
                    // Append to current chain to track possible recursion
                    currentChain += ";" + JumpServerIP + ";";

                    // An empty address ends the recursion and comes back as "".
                    if (!String.IsNullOrEmpty(JumpServerIP))
                    {
                        IEnumerable<LANBENODataSet.JumpServersRow> jrows =
                                                                       jdt.Where(jump => jump.ProfileName == ProfileName
                                                                                     && jump.IPAddress == JumpServerIP);
                        if (jrows.Count() == 1)
                        {
                            LANBENODataSet.JumpServersRow jump = jrows.ElementAt<LANBENODataSet.JumpServersRow>(0);

                            // ReachableFrom names the relay one hop closer. Each level prefixes
                            // it, giving "first;...;host".
                            string previousJumpServerIP = jump.ReachableFrom;

                            // currentChain holds the addresses visited so far, each between ';'
                            // characters, so the check below matches whole addresses only.
                            if (!String.IsNullOrEmpty(previousJumpServerIP))
                            {
                                // check if the same jumpserver is not already in the chain, indicating a recursion at JumpSerer config level
                                if (currentChain.IndexOf(";" + previousJumpServerIP + ";") < 0)
                                        result = GetJumpServerChain(ProfileName, previousJumpServerIP, jdt, currentChain) + ";" + result;
                                else
                                    result = "Recursion error; " + result;
                            }
                            else
                                result = GetJumpServerChain(ProfileName, previousJumpServerIP, jdt, result) + "; " + result;
                        }

                    }
                }

                // Only separator characters at the ends are removed; spaces are kept.
                return result.Trim(new char[] { ';' });
        }
        
        /// <summary>
        /// Get the list of all parameterized jump servers for the specified profile (by default, the current profile)
        /// </summary>
        public static List<LANBENODataSet.JumpServersRow> GetJumpServers(string ProfileName = "")
        {
            // An empty or null name means the current profile.
            if (string.IsNullOrEmpty(ProfileName))
                ProfileName = Properties.Settings.Default.ConfigProfileName;

            // first initialize the result
            List<LANBENODataSet.JumpServersRow> ListOfJumpServers = null;

            // Try to load the dataset
            LANBENODataSet ds = SettingsManager.LoadDataset();

            // query the jump server list
            IEnumerable<LANBENODataSet.JumpServersRow> jumplist = 
                ds.JumpServers.Where(jumpserver => jumpserver.ProfileName == ProfileName);

            // Comparison is exact, without trimming. Rows are returned live from the loaded
            // dataset.
            ListOfJumpServers = jumplist.ToList<LANBENODataSet.JumpServersRow>();

            return ListOfJumpServers;
        }

        /// <summary>
        /// Gets the list of all jump servers, for a given profile name, and returns a simple list of IP address
        /// </summary>
        public static List<string> GetJumpServersAddress(string ProfileName = "")
        {
            if (string.IsNullOrEmpty(ProfileName))
                ProfileName = Properties.Settings.Default.ConfigProfileName;

            // first initialize the result
            List<string> ListOfJumpServers = null;

            // Try to load the dataset
            LANBENODataSet ds = SettingsManager.LoadDataset();

            // query the jump server list
            IEnumerable<string> jumplist = 
                ds.JumpServers.Where(jumpserver => jumpserver.ProfileName == ProfileName).Select(jumpserver => jumpserver.IPAddress);

            // One entry per matching row, in table order. Duplicates are kept.
            ListOfJumpServers = jumplist.ToList<string>();

            return ListOfJumpServers;
        }

        /// <summary>
        /// Replaces the cache, so the next lookup re-reads the dataset for every relay.
        /// </summary>
        public static void ClearCache()
        {
            lock (lckJumpServersManager) JumpserverCache = new Hashtable(); /* This will effectively empty the whaole jump server cache, so the jumpserver configuation will be read again from dataset. */
        }
    }
}
