using System.Data;
using System.IO;
using System.Linq;
using LANBENO.Common.Properties;

namespace LANBENO.Common
{
    /// <summary>
    /// Reads the configuration file (Configfilename in the working directory) into a LANBENODataSet.
    /// </summary>
    public static class SettingsManager
    {
        /// <summary>
        /// An empty dataset when the configuration file does not exist.
        /// </summary>
        public static LANBENODataSet LoadDataset()
        {
            LANBENODataSet ds = new LANBENODataSet();
            LoadDataset(ref ds);
            return ds;
        }

        public static void LoadDataset(ref LANBENODataSet ds)
        {
            string ConfigFile = Helper.GetWorkingDirectory() + @"\" + Settings.Default.Configfilename;
            if (File.Exists(ConfigFile)) ds.ReadXml(ConfigFile);
            // ReadXml leaves an element missing from the file null; it reads as the column's default.
            foreach (DataTable table in ds.Tables)
                foreach (DataRow row in table.Rows)
                    foreach (DataColumn column in table.Columns)
                        if (row.IsNull(column)) row[column] = column.DefaultValue;
        }

        /// <summary>
        /// The ScriptSetting row of the current profile, or a new detached row of that profile.
        /// </summary>
        public static LANBENODataSet.ScriptSettingRow GetCurrentScriptSettings(LANBENODataSet ds)
        {
            string Profile = Settings.Default.ConfigProfileName;
            LANBENODataSet.ScriptSettingRow script = ds.ScriptSetting.FirstOrDefault(row => row.ProfileName == Profile);
            if (script == null)
            {
                script = (LANBENODataSet.ScriptSettingRow)ds.ScriptSetting.NewRow();
                script.ProfileName = Profile;
            }
            return script;
        }
    }
}
