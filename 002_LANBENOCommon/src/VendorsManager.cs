/*
 * Looks up per-vendor settings in the Vendors table of LANBENODataSet by vendor name. GetVendor
 * checks a shared Hashtable under a lock. On a miss it loads the dataset through SettingsManager
 * when none was passed, seeds default rows with FillDefaults, then caches the matching row. The
 * public getters pass a column name to GetVendorCommand, which reads that column from the row.
 * Failures are shown in a MessageBox and not thrown, so callers get null, an empty string or an
 * empty list. ClearCache drops the cached rows so the next lookup reads them again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LANBENO.Common.Properties;
using LANBENO.Common;

namespace LANBENO.Common
{
    public static class VendorsManager
    {
        /// <summary>
        /// Keys are vendor names and values are VendorsRow objects. The table stays null until the
        /// first GetVendor call and is read and written only under lckVendorsManager.
        /// </summary>
        internal static Hashtable VendorCache = null;
        /// <summary>
        /// Guards the creation, reads, writes and replacement of VendorCache.
        /// </summary>
        internal static object lckVendorsManager = new Object();
        /// <summary>
        /// Returns null when zero rows or more than one row match. Only a single match is cached,
        /// so each lookup of an unknown name reloads and queries again. On a cache hit the ds
        /// argument is ignored, so the row returned may come from a dataset loaded by an earlier
        /// call.
        /// </summary>
        private static LANBENODataSet.VendorsRow GetVendor(string VendorName, LANBENODataSet ds = null)
        {
            LANBENODataSet.VendorsRow Vendor;
            IEnumerable<LANBENODataSet.VendorsRow> foundvendor;
            lock (VendorsManager.lckVendorsManager)
            {
                Vendor = null;
                if (VendorCache == null)
                    VendorCache = new Hashtable();
                if (VendorCache.ContainsKey(VendorName))
                    Vendor = (LANBENODataSet.VendorsRow)VendorCache[VendorName];
                else
                {
                    if (ds == null)
                        ds = SettingsManager.LoadDataset();
                    // When the table is empty, this adds the cisco and huawei rows before the
                    // query runs.
                    FillDefaults(ds);

                    try
                    {
                        // The query is deferred and runs inside Count() within the try, so errors
                        // raised while enumerating are caught. The string == test is
                        // case-sensitive: "Cisco" does not match "cisco".
                        foundvendor = from vendors in ds.Vendors
                                          where vendors.VendorName == VendorName
                                          select vendors;
                        // Two rows with the same name give a count of 2, so Vendor stays null.
                        if (foundvendor.Count() == 1)
                        {
                            Vendor = foundvendor.ElementAt(0);
                            if (!VendorCache.ContainsKey(VendorName))
                                VendorCache.Add(VendorName, Vendor);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(String.Format("Unfortunately an exception occurred while reading device vendor information : {0}.", ex.Message), "Configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                return Vendor;
            }
        }
        /// <summary>
        /// CommandName must be a column name of the Vendors table. An unknown name makes the
        /// Columns indexer return null, and the result stays an empty string. A null or empty
        /// VendorName skips the lookup entirely.
        /// </summary>
        private static string GetVendorCommand(string VendorName, string CommandName, LANBENODataSet ds = null)
        {
            string Command = String.Empty;

            if (!String.IsNullOrEmpty(VendorName))
            {
                LANBENODataSet.VendorsRow Vendor = GetVendor(VendorName, ds);

                if (Vendor != null)
                {
                    try
                    {
                        DataColumn column = Vendor.Table.Columns[CommandName];

                        if (column != null)
                        {
                            object item = Vendor.ItemArray[column.Ordinal];
                            // A value that is not a string, such as DBNull, throws
                            // InvalidCastException here. The catch reports it and Command stays
                            // empty.
                            Command = (string)item;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(String.Format("Unfortunately an exception occurred while parsing vendor specific information : {0}:{1} Error is : {2}.", VendorName, CommandName, ex.Message), "Configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            return Command;
        }
        /// <summary>
        /// Returns every VendorName in table order, including the seeded defaults, or an empty list
        /// when the read fails.
        /// </summary>
        public static List<string> SupportedVendors(LANBENODataSet ds = null)
        {
            List<string> VendorList = new List<string>();

            string PluginFile = Helper.GetWorkingDirectory() + @"\" + Settings.Default.Configfilename;
            if (ds == null)
                ds = SettingsManager.LoadDataset();
            FillDefaults(ds);

            try
            {
                var vendors = from vendor in ds.Vendors
                              select vendor.VendorName;
                VendorList = vendors.ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Unfortunately an exception occurred while reading device vendor information  : {0}.", ex.Message), "Configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return VendorList;
        }
        /// <summary>
        /// Seeds the two default vendors only when the table has no rows at all. A table with any
        /// row, even an unrelated one, gets nothing added. The rows are added in memory to ds.
        /// </summary>
        public static void FillDefaults(LANBENODataSet ds = null)
        {
            bool SaveDataSetNeeded = false;
            string PluginFile = Helper.GetWorkingDirectory() + @"\" + Settings.Default.Configfilename;
            if (ds == null)
                ds = SettingsManager.LoadDataset();

            try
            {
                if (ds.Vendors.Rows.Count == 0)
                {
                    // The last two values are semicolon-separated prompt lists, for example
                    // "Login:;Username:".
                    ds.Vendors.AddVendorsRow("cisco", "exit", "term len 0", "#", ">", "enable", "Login:;Username:", "Password:");
                    ds.Vendors.AddVendorsRow("huawei", "quit", "screen-length 0 temporary", ">", ">", "", "Username:", "Password:");

                    if (SaveDataSetNeeded)
                    {
                        ds.WriteXml(PluginFile);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Unfortunately an exception occurred while reading configuration information : {0}. Try Tools/Options first to configure LANBENO, or try deleting LANBENOConfiguration.xml file.", ex.Message), "Configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each getter below passes a fixed column name that must match the Vendors table column
        /// exactly.
        /// </summary>
        public static string GetTermLenZeroCommand(string VendorName, LANBENODataSet ds = null)
        {
            return GetVendorCommand(VendorName, "TermLenZeroCommand", ds);
        }
        public static string GetPrivmodeCommand(string VendorName, LANBENODataSet ds = null)
        {
            return GetVendorCommand(VendorName, "PrivmodeCommand", ds);
        }
        public static string GetNormalPrompt(string VendorName, LANBENODataSet ds = null)
        {
            return GetVendorCommand(VendorName, "NormalPrompt", ds);
        }
        public static string GetElevatedPrompt(string VendorName, LANBENODataSet ds = null)
        {
            // The elevated prompt is read from the PrivilegedModePrompt column.
            return GetVendorCommand(VendorName, "PrivilegedModePrompt", ds);
        }
        public static string GetExitCommand(string VendorName, LANBENODataSet ds = null)
        {
            return GetVendorCommand(VendorName, "ExitCommand", ds);
        }

        public static string GetLogonUsernamePrompts(string VendorName, LANBENODataSet ds = null)
        {
            // Trim(';') removes only leading and trailing semicolons, so ";Login:;Username:;"
            // becomes "Login:;Username:". An empty result stays empty.
            return GetVendorCommand(VendorName, "LogonUsernamePrompts", ds).Trim(';');
        }
        public static string GetLogonPasswordPrompts(string VendorName, LANBENODataSet ds = null)
        {
            return GetVendorCommand(VendorName, "LogonPasswordPrompts", ds).Trim(';');
        }
        /// <summary>
        /// Replaces the table under the same lock. A GetVendor call already holding the lock
        /// finishes first, and later calls read the rows again from a dataset.
        /// </summary>
        public static void ClearCache()
        {
            lock (VendorsManager.lckVendorsManager)
            {
                VendorCache = new Hashtable();
            }
        }
    }
}
