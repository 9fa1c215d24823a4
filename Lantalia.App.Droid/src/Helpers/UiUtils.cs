using Android.Graphics;
using Android.Widget;

namespace Lantalia.App.Droid.Helpers
{
    public class UiUtils
    {
        /// <summary>
        /// Programmatically underlines a text view
        /// </summary>
        public static void UnderlineTextView(TextView textView)
        {
            // The flag is ORed in, so any paint flags already set are kept.
            textView.PaintFlags |= PaintFlags.UnderlineText;
        }
    }
}
