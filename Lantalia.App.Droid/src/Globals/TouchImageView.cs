using Android.Content;
using Android.Util;
using Android.Widget;

namespace Lantalia.App.Droid.Globals
{
    /// <summary>
    /// The zoomable image of a recording's detail screen; it shows the image like a plain ImageView.
    /// </summary>
    public class TouchImageView : ImageView
    {
        public TouchImageView(Context context) : base(context) { }
        public TouchImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
