using Android.Content;

namespace Lantalia.App.Droid.Controls.ScrollWheel
{
    /// <summary>
    /// The vertical wheel the dialogs use, the current item shown enlarged.
    /// </summary>
    public class VerticalMagnifyingWheel : AbstractWheel
    {
        public VerticalMagnifyingWheel(Context context) : base(context)
        {
        }
    }
}
