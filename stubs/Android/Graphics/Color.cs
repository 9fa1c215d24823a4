// Stands in for Android.Graphics.Color of Mono.Android: an ARGB colour value.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb) => this.argb = argb;

        public Color(byte r, byte g, byte b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a) => argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255);

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        /// <summary>"#RRGGBB" or "#AARRGGBB", as Android reads it.</summary>
        public static Color ParseColor(string colorString)
        {
            // Android also accepts colour names such as "red" or "blue"; here any string not in
            // one of the two hex forms throws ArgumentException.
            if (string.IsNullOrEmpty(colorString) || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9)
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                throw new ArgumentException("Unknown color");
            return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
        }

        public static implicit operator int(Color color) => color.argb;

        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;
        public override string ToString() => $"#{argb:X8}";

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Gray => new Color(unchecked((int)0xFF808080));
        public static Color AliceBlue => new Color(unchecked((int)0xFFF0F8FF));
    }
}
