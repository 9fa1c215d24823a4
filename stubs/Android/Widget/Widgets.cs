// Stands in for the Android.Widget views of Mono.Android: nothing is drawn; text, images and
// click handlers are kept.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        /// <summary>The drawable resource id last set.</summary>
        public int ImageResource { get; private set; }

        public void SetImageResource(int resId) => ImageResource = resId;
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public int Progress { get; set; }
    }
}
