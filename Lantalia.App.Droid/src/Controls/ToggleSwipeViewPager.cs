using Android.Content;
using Android.Util;
using AndroidX.ViewPager.Widget;

namespace Lantalia.App.Droid.Controls
{
    /// <summary>
    /// The recordings pager (Resource.Id.pager); it pages like a plain ViewPager.
    /// </summary>
    public class ToggleSwipeViewPager : ViewPager
    {
        public ToggleSwipeViewPager(Context context) : base(context) { }
        public ToggleSwipeViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
