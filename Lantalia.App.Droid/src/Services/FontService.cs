/*
 * Loads four Open Sans weights from the app assets once, at construction, and hands them out as
 * shared typefaces. The SetFont overloads apply a chosen typeface to a text view, edit text or
 * button, and do nothing when the view is null, as happens when FindViewById finds no match.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Services
{
    public class FontService : IFontService
    {
        private readonly Typeface _lightTypeface;
        private readonly Typeface _regularTypeface;
        private readonly Typeface _boldTypeface;
        private readonly Typeface _semiBoldTypeFace;

        /// <summary>
        /// Each construction reads all four font assets again; the properties below return these
        /// same instances.
        /// </summary>
        public FontService(AssetManager assetManager)
        {
            _lightTypeface = Typeface.CreateFromAsset(assetManager, "fonts/OpenSans-Light.ttf");
            _regularTypeface = Typeface.CreateFromAsset(assetManager, "fonts/OpenSans-Regular.ttf");
            _boldTypeface = Typeface.CreateFromAsset(assetManager, "fonts/OpenSans-Bold.ttf");
            _semiBoldTypeFace = Typeface.CreateFromAsset(assetManager, "fonts/OpenSans-Semibold.ttf");
        }

        public Typeface BoldFont => _boldTypeface;
        public Typeface RegularFont => _regularTypeface;
        public Typeface LightFont => _lightTypeface;
        public Typeface SemiBoldFont => _semiBoldTypeFace;

        public void SetFont(TextView textView, Typeface typeface)
        {
            if (textView != null)
            {
                // The style is always Normal; the weight comes from the chosen typeface file, not
                // from a style flag.
                textView.SetTypeface(typeface, TypefaceStyle.Normal);
            }
        }

        public void SetFont(EditText editText, Typeface typeface)
        {
            if (editText != null)
            {
                editText.SetTypeface(typeface, TypefaceStyle.Normal);
            }
        }

        public void SetFont(Button button, Typeface typeface)
        {
            if (button != null)
            {
                button.SetTypeface(typeface, TypefaceStyle.Normal);
            }
        }
    }
}
