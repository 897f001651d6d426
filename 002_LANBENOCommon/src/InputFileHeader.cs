/*
 * Column positions for a row of input data, with Selected at 0. Each later name is one higher than
 * the same name in LVISubItem.
 */
using System.Windows.Forms;



namespace LANBENO.Common
{
    public enum InputFileHeader
    {
        Selected = 0,
        JumpServerList = 1,
        Vendor = 2,
        DeviceIP = 3,
        HostName = 4,
        ConnectionProtocol = 5,
        Command = 6,
        PrivilegedModeRequired = 7,
        ReconnectRequired = 8,
        RegExSearch = 9,
        CustomActionID = 10,
        RegexResult = 11 ,
        CommandResult = 12
    }
}
