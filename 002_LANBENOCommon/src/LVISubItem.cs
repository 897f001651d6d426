/*
 * Column positions counted from 0, so each value is one less than the same name in
 * InputFileHeader, because that enum has no Selected entry.
 */
namespace LANBENO.Common
{
    /// <summary>
    /// Possible column indexes under LANBENO.Common.InputFileHeader 
    /// </summary>
    public enum LVISubItem
    {
        JumpServerList = 0,
        Vendor = 1,
        DeviceIP = 2,
        HostName = 3,
        ConnectionProtocol = 4,
        Command = 5,
        PrivilegedModeRequired = 6,
        ReconnectRequired = 7,
        RegExSearch = 8,
        CustomActionID = 9,
        RegexResult = 10,
        CommandResult = 11
    }
}
