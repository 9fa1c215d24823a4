namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Told by ZoneDetailPagerView when its enlarge animation ends.
    /// </summary>
    public interface IZoneDetailPagerViewAnimationListener
    {
        void OnEnlargeAnimationEnd();
    }
}
