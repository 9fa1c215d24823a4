// Stands in for Android.Graphics.Drawables of Mono.Android: a drawable keeps what it shows (a
// colour, a bitmap, a drawable resource id or a file path); nothing is drawn.
using System.IO;
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public abstract class ConstantState : Java.Lang.Object
        {
        }

        sealed class State : ConstantState
        {
            readonly object key;

            public State(object key) => this.key = key;

            public override bool Equals(object obj) => obj is State s && Equals(s.key, key);

            public override int GetHashCode() => key?.GetHashCode() ?? 0;
        }

        /// <summary>What the drawable shows; drawables of one resource share their state.</summary>
        protected abstract object Key { get; }

        public virtual ConstantState GetConstantState() => new State(Key);

        /// <summary>A drawable of an image file, or null when there is no such file.</summary>
        public static Drawable CreateFromPath(string pathName) => File.Exists(pathName) ? new FileDrawable(pathName) : null;

        sealed class FileDrawable : Drawable
        {
            readonly string path;

            public FileDrawable(string path) => this.path = path;

            protected override object Key => path;
        }
    }

    /// <summary>A drawable resource of the app, by id.</summary>
    public class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int resourceId) => ResourceId = resourceId;

        public int ResourceId { get; }

        protected override object Key => ResourceId;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) => Color = color;

        public Color Color { get; set; }

        protected override object Key => Color;
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) => Bitmap = bitmap;

        public Bitmap Bitmap { get; }

        protected override object Key => Bitmap;
    }
}
