/*
 * Event arguments that carry a single item position for a click notification.
 */
using System;

namespace Lantalia.App.Droid.Controls
{
    public class CenterItemClickEventArgs : EventArgs
    {
        public int Position { get; set; }
    }
}
