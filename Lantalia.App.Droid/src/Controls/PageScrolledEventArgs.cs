/*
 * Event data for a page scroll: page position, fractional offset and pixel offset.
 */
using System;

namespace Lantalia.App.Droid.Controls
{
    public class PageScrolledEventArgs : EventArgs
    {
        public int Position { get; set; }
        public float PositionOffset { get; set; }
        public int PositionOffsetPixels { get; set; }
    }
}
