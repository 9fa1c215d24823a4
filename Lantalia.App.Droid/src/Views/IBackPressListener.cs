/*
 * Contract for an object that reacts to a back press forwarded to it.
 */
namespace Lantalia.App.Droid.Views
{
    public interface IBackPressListener
    {
        void OnBackPress();
    }
}
