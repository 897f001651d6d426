using System;
using System.Data;

namespace LANBENO.Common
{
    /// <summary>
    /// Typed dataset of the configuration file, written by hand: only the tables, columns and
    /// members that the managers and forms use. Every column is a string that defaults to "", so
    /// an element left out of the file reads as empty.
    /// </summary>
    public class LANBENODataSet : DataSet
    {
        public LANBENODataSet()
        {
            DataSetName = "LANBENODataSet";
            // Each property is set as its table is added, so none of them is null once the
            // constructor returns.
            Tables.Add(FavHosts = new FavHostsDataTable());
            Tables.Add(Vendors = new VendorsDataTable());
            Tables.Add(JumpServers = new JumpServersDataTable());
            Tables.Add(CustomActionHandlers = new CustomActionHandlersDataTable());
            Tables.Add(ScriptSetting = new ScriptSettingDataTable());
        }

        public FavHostsDataTable FavHosts { get; private set; }
        public VendorsDataTable Vendors { get; private set; }
        public JumpServersDataTable JumpServers { get; private set; }
        public CustomActionHandlersDataTable CustomActionHandlers { get; private set; }
        public ScriptSettingDataTable ScriptSetting { get; private set; }

        /// <summary>
        /// Base of the typed tables. TRow must have a public constructor that takes a
        /// DataRowBuilder, because NewRowFromBuilder creates rows by reflection.
        /// </summary>
        public abstract class LANBENODataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected LANBENODataTable(string TableName, params string[] ColumnNames)
            {
                this.TableName = TableName;
                // This default covers rows made in code. SettingsManager.LoadDataset puts it back
                // into cells that ReadXml left null.
                foreach (string name in ColumnNames) Columns.Add(name, typeof(string)).DefaultValue = "";
            }

            /// <summary>
            /// Tells DataTable which row class to build, so the casts to TRow in the typed members
            /// hold for every row of the table.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // The DataRowBuilder constructor of TRow is looked up at run time. A row class
                // without one fails here on its first row, not at compile time.
                return (DataRow)Activator.CreateInstance(typeof(TRow), builder);
            }
        }

        public class LANBENODataRow : DataRow
        {
            public LANBENODataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The cast assumes the cell holds a string. A DBNull cell throws InvalidCastException,
            /// so nulls must be replaced before a typed getter is used.
            /// </summary>
            protected string Get(string ColumnName) { return (string)this[ColumnName]; }

            protected void Set(string ColumnName, string Value) { this[ColumnName] = Value; }
        }

        public class FavHostsDataTable : LANBENODataTable<FavHostsRow>
        {
            public FavHostsDataTable() : base("FavHosts", "ProfileName", "DeviceName") { }
        }

        public class FavHostsRow : LANBENODataRow
        {
            public FavHostsRow(DataRowBuilder builder) : base(builder) { }
            public string ProfileName { get { return Get("ProfileName"); } set { Set("ProfileName", value); } }
            public string DeviceName { get { return Get("DeviceName"); } set { Set("DeviceName", value); } }
        }

        public class VendorsDataTable : LANBENODataTable<VendorsRow>
        {
            /// <summary>
            /// The order of these names is the column order. AddVendorsRow passes its values in
            /// that order.
            /// </summary>
            public VendorsDataTable() : base("Vendors", "VendorName", "ExitCommand", "TermLenZeroCommand", "PrivilegedModePrompt",
                                             "NormalPrompt", "PrivmodeCommand", "LogonUsernamePrompts", "LogonPasswordPrompts") { }

            public VendorsRow AddVendorsRow(string VendorName, string ExitCommand, string TermLenZeroCommand, string PrivilegedModePrompt,
                                            string NormalPrompt, string PrivmodeCommand, string LogonUsernamePrompts, string LogonPasswordPrompts)
            {
                // Rows.Add places the values by column position, not by name. Reordering the
                // columns in the constructor shifts every argument into a different column.
                return (VendorsRow)Rows.Add(VendorName, ExitCommand, TermLenZeroCommand, PrivilegedModePrompt,
                                            NormalPrompt, PrivmodeCommand, LogonUsernamePrompts, LogonPasswordPrompts);
            }
        }

        public class VendorsRow : LANBENODataRow
        {
            public VendorsRow(DataRowBuilder builder) : base(builder) { }
            public string VendorName { get { return Get("VendorName"); } set { Set("VendorName", value); } }
        }

        public class JumpServersDataTable : LANBENODataTable<JumpServersRow>
        {
            public JumpServersDataTable() : base("JumpServers", "ProfileName", "IPAddress", "HostName", "Username", "Password", "Protocol",
                                                 "ServerPrompt", "TelnetCommand", "SSHCommand", "Pingtemplate", "ReachableFrom") { }

            public JumpServersRow NewJumpServersRow()
            {
                // The new row is detached and every column holds "". It only joins the table once
                // it is passed to Rows.Add.
                return (JumpServersRow)NewRow();
            }
        }

        public class JumpServersRow : LANBENODataRow
        {
            public JumpServersRow(DataRowBuilder builder) : base(builder) { }
            public string ProfileName { get { return Get("ProfileName"); } set { Set("ProfileName", value); } }
            public string IPAddress { get { return Get("IPAddress"); } set { Set("IPAddress", value); } }
            public string HostName { get { return Get("HostName"); } set { Set("HostName", value); } }
            public string Username { get { return Get("Username"); } set { Set("Username", value); } }
            public string Password { get { return Get("Password"); } set { Set("Password", value); } }
            public string Protocol { get { return Get("Protocol"); } set { Set("Protocol", value); } }
            public string ServerPrompt { get { return Get("ServerPrompt"); } set { Set("ServerPrompt", value); } }
            public string TelnetCommand { get { return Get("TelnetCommand"); } set { Set("TelnetCommand", value); } }
            public string SSHCommand { get { return Get("SSHCommand"); } set { Set("SSHCommand", value); } }
            public string Pingtemplate { get { return Get("Pingtemplate"); } set { Set("Pingtemplate", value); } }
            public string ReachableFrom { get { return Get("ReachableFrom"); } set { Set("ReachableFrom", value); } }
        }

        public class CustomActionHandlersDataTable : LANBENODataTable<CustomActionHandlersRow>
        {
            public CustomActionHandlersDataTable() : base("CustomActionHandlers", "ProfileName", "CustomActionID") { }
        }

        public class CustomActionHandlersRow : LANBENODataRow
        {
            public CustomActionHandlersRow(DataRowBuilder builder) : base(builder) { }
            public string ProfileName { get { return Get("ProfileName"); } set { Set("ProfileName", value); } }
            public string CustomActionID { get { return Get("CustomActionID"); } set { Set("CustomActionID", value); } }
        }

        public class ScriptSettingDataTable : LANBENODataTable<ScriptSettingRow>
        {
            public ScriptSettingDataTable() : base("ScriptSetting", "ProfileName", "JumpServerUsername", "JumpServerPassword", "JumpServerProtocol",
                                                   "JumpServerPrompt", "JS_TelnetCommand", "JS_SSHCommand", "PingTemplate",
                                                   "DeviceUsername", "DevicePassword", "EnablePassword") { }
        }

        public class ScriptSettingRow : LANBENODataRow
        {
            public ScriptSettingRow(DataRowBuilder builder) : base(builder) { }
            public string ProfileName { get { return Get("ProfileName"); } set { Set("ProfileName", value); } }
            public string JumpServerUsername { get { return Get("JumpServerUsername"); } set { Set("JumpServerUsername", value); } }
            public string JumpServerPassword { get { return Get("JumpServerPassword"); } set { Set("JumpServerPassword", value); } }
            public string JumpServerProtocol { get { return Get("JumpServerProtocol"); } set { Set("JumpServerProtocol", value); } }
            public string JumpServerPrompt { get { return Get("JumpServerPrompt"); } set { Set("JumpServerPrompt", value); } }
            public string JS_TelnetCommand { get { return Get("JS_TelnetCommand"); } set { Set("JS_TelnetCommand", value); } }
            public string JS_SSHCommand { get { return Get("JS_SSHCommand"); } set { Set("JS_SSHCommand", value); } }
            public string PingTemplate { get { return Get("PingTemplate"); } set { Set("PingTemplate", value); } }
            public string DeviceUsername { get { return Get("DeviceUsername"); } set { Set("DeviceUsername", value); } }
            public string DevicePassword { get { return Get("DevicePassword"); } set { Set("DevicePassword", value); } }
            public string EnablePassword { get { return Get("EnablePassword"); } set { Set("EnablePassword", value); } }
        }
    }
}
