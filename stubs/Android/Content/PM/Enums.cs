// Stands in for the manifest enums (Android.Content.PM, Android.Views.SoftInput) used on
// activity attributes.
using System;

namespace Android.Content.PM
{
    /// <summary>
    /// Only some of Android's members are declared here; the ones declared keep Android's numbers.
    /// </summary>
    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenSize = 1024
    }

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
        Portrait = 1,
        ReverseLandscape = 8,
        ReversePortrait = 9
    }
}

namespace Android.Views
{
    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        StateAlwaysVisible = 5,
        AdjustResize = 16,
        AdjustPan = 32
    }
}
