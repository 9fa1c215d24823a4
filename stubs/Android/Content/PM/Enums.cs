// Stands in for the manifest enums of Android.Content.PM used on activity attributes.
namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Standard = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }
}
