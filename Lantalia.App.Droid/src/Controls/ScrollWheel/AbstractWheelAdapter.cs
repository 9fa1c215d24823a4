using Android.Views;

namespace Lantalia.App.Droid.Controls.ScrollWheel
{
    /// <summary>
    /// The items a wheel shows: how many there are and the view of each.
    /// </summary>
    public abstract class AbstractWheelAdapter
    {
        public abstract int getItemsCount();

        public abstract View getItem(int index, View convertView, ViewGroup parent);
    }
}
