/*
 * Event data giving the position of a newly selected page.
 */
using System;

namespace Lantalia.App.Droid.Controls
{
    public class PageSelectedEventArgs : EventArgs
    {
        public int Position { get; set; }
    }
}
