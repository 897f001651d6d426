/*
 * Group mask values, each a single bit, so several can be combined with bitwise OR. The values 32
 * to 128 are skipped.
 */
namespace LANBENO.Common
{
    public enum ListViewGroupMask
    {
        None = 0,
        Header = 1,
        Footer = 2,
        State = 4,
        Align = 8,
        GroupId = 16,
        SubTitle = 256,
        Task = 512,
        DescriptionTop = 1024,
        DescriptionBottom = 2048,
        TitleImage = 4096,
        ExtendedImage = 8192,
        Items = 16384,
        Subset = 32768,
        SubsetItems = 65536
    }
}
