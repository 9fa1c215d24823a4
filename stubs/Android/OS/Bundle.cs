// Stands in for Android.OS.Bundle of Mono.Android: a saved-state bag.
namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}
