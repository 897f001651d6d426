/*
 * Group states: Normal is 0, and every other value is a distinct bit.
 */
namespace LANBENO.Common
{
    public enum ListViewGroupState
    {
        Normal = 0,
        Collapsed = 1,
        Hidden = 2,
        NoHeader = 4,
        Collapsible = 8,
        Focused = 16,
        Selected = 32,
        SubSeted = 64,
        SubSetLinkFocused = 128
    }
}
