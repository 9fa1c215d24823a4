/*
 * Carries the position of a tab that was selected again.
 */
using System;

namespace Lantalia.App.Droid.Controls
{
    public class TabReselectedEventArgs : EventArgs
    {
        public int Position { get; set; }
    }
}
