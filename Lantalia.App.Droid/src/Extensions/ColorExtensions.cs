using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace Lantalia.App.Droid.Extensions
{
    /// <summary>
    /// Turns a colour resource id (Resource.Color) into the Color it names, for the converters.
    /// </summary>
    public static class ColorExtensions
    {
        public static Color TryToColor(this int colorResourceId, Context context)
        {
            return new Color(ContextCompat.GetColor(context, colorResourceId));
        }
    }
}
