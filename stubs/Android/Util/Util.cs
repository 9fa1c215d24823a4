// Stands in for Android.Util of Mono.Android: layout attributes (none are read here), display
// metrics, dimension conversion and the log (written to the console's error stream).
using System;

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public int DensityDpi { get; set; }
        /// <summary>
        /// Both dpi values here equal DensityDpi, while Android reports the screen's measured
        /// pixels per inch, which can differ.
        /// </summary>
        public float Xdpi => DensityDpi;
        public float Ydpi => DensityDpi;
    }

    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    public static class Log
    {
        public static int Error(string tag, string msg)
        {
            Console.Error.WriteLine($"E/{tag}: {msg}");
            // Returns 0, while Android returns the number of bytes written.
            return 0;
        }
    }
}
