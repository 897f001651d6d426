using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace LANBENO.Common
{
	/// <summary>
	/// Caches FavHosts rows per profile and device. Every read or replacement of HostsCache happens
	/// under lckHostsManager.
	/// </summary>
	static public class HostsManager
	{
		#region Private / Internal
		/// <summary>
		/// Keyed by "ProfileName:DeviceName". For example, profile "Home" and device "pc1" give
		/// "Home:pc1". It is created on first lookup and replaced by ClearCache.
		/// </summary>
		internal static Hashtable HostsCache = null;
		internal static object lckHostsManager = new object();
		#endregion
        /// <summary>
        /// Returns the row whose DeviceName and ProfileName both match, or null when no row or more
        /// than one row matches. Only a unique match is cached. Errors are shown to the user and
        /// yield null.
        /// </summary>
        public static LANBENODataSet.FavHostsRow GetHost(
                        string DeviceName,
                        string ProfileName,
                        LANBENODataSet ds = null)
        {
            lock (lckHostsManager)
            {
                LANBENODataSet.FavHostsRow result = null;
                if (HostsCache == null) HostsCache = new Hashtable();
                if (HostsCache.ContainsKey(ProfileName + ":" + DeviceName))
                {
                    result = HostsCache[ProfileName + ":" + DeviceName] as LANBENODataSet.FavHostsRow;
                }
                else
                {
                    // The dataset loads while the lock is held, so concurrent callers wait rather
                    // than load it twice.
                    if (ds == null) ds = SettingsManager.LoadDataset();
                    try
                    {
                        var rows = (from host in ds.FavHosts
                                    where host.DeviceName == DeviceName &
                                          host.ProfileName == ProfileName
                                    select host);

                        if (rows.Count() == 1)
                        {
                            result = rows.ElementAt(0);
                            if (!HostsCache.ContainsKey(ProfileName + ":" + DeviceName))
                                HostsCache.Add(ProfileName + ":" + DeviceName, result);
                        }
                    }
                    catch (Exception E)
                    {
                        MessageBox.Show(string.Format(
                              "Unfortunately an exception occurred while reading host information : {0}.",
                              E.Message),
                              "Configuration error",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Does not touch HostsCache, so a row cached under the same key stays until ClearCache
        /// runs. A null ds does nothing.
        /// </summary>
        public static void DeleteHost(string DeviceName, string ProfileName, LANBENODataSet ds)
        {
            if (ds != null)
            {
                lock (lckHostsManager)
                {
                    try
                    {
                        // The sort columns must be ProfileName then DeviceName, the same order as
                        // the key passed to Find. A missing host makes Find return -1 and Delete
                        // throw, and the empty catch absorbs that.
                        DataView dw = new DataView(ds.FavHosts, "", "ProfileName, DeviceName", DataViewRowState.CurrentRows);
                        int index = dw.Find(new object[] { ProfileName, DeviceName });
                        dw.Delete(index);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Lists DeviceName from every profile without locking, so a name used in several profiles
        /// appears once per row.
        /// </summary>
        public static List<string> GetHostsNames(LANBENODataSet ds = null)
        {
            List<string> Result = new List<string>();
            if (ds == null) ds = SettingsManager.LoadDataset();
            try
            {
                var rows = (from host in ds.FavHosts
                            select host.DeviceName);
                Result = rows.ToList<string>();
            }
            catch (Exception E)
            {
                MessageBox.Show(string.Format(
                        "Unfortunately an exception occurred while reading host information  : {0}.",
                        E.Message),
                        "Configuration error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Result;
        }

        public static void ClearCache()
        {
            lock (lckHostsManager)
            {
                // Assigns a fresh table instead of emptying the old one.
                HostsCache = new Hashtable();
            }
        }

    }
}
