namespace Lantalia.App.Droid.Controls.ScrollWheel
{
    /// <summary>
    /// Told when an item of a wheel is tapped.
    /// </summary>
    public interface IOnWheelClickedListener
    {
        void OnItemClicked(AbstractWheel wheel, int itemIndex);
    }
}
