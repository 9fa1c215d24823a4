namespace Lantalia.App.Droid
{
    /// <summary>
    /// Whether a modal fragment is open; set by MainPageLayout, read as IModalDisplay.
    /// </summary>
    public interface IFragmentPresent
    {
        bool isOpen { get; set; }
    }
}
