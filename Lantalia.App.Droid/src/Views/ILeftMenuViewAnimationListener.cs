namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Told by LeftMenuView when its enlarge animation ends.
    /// </summary>
    public interface ILeftMenuViewAnimationListener
    {
        void OnEnlargeAnimationEnd();
    }
}
