/*
 * Declares a delegate with an event-handler signature and three enums of named options used
 * elsewhere in the color controls.
 */
using System;

namespace ColorControls
{
    internal delegate void ColorPanelClosingEventHandler(object sender, EventArgs e);

    public enum ColorSortOrder
    {
        Name,
        Brightness,
        Hue,
        Saturation,
        Distance,
        Unsorted,
    }

    public enum ZAxis
    {
        /// <summary>
        /// Values follow declaration order, so blue is 1 and green is 2, unlike red-green-blue
        /// order.
        /// </summary>
        red = 0,
        blue,
        green
    }
    public enum ColorSet
    {
        System = 0,
        Web,
        Custom
    }
}
