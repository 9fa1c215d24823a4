using Android.Graphics;
using Android.Widget;

namespace Lantalia.App.Droid.Services
{
    /// <summary>
    /// The fonts that FontService loads, as the views resolve them.
    /// </summary>
    public interface IFontService
    {
        Typeface BoldFont { get; }
        Typeface RegularFont { get; }
        Typeface LightFont { get; }
        Typeface SemiBoldFont { get; }

        void SetFont(TextView textView, Typeface typeface);
        void SetFont(EditText editText, Typeface typeface);
        void SetFont(Button button, Typeface typeface);
    }
}
