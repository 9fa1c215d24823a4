/*
 * Bridges AndroidX back-press dispatching to an IBackPressListener, forwarding each back press it
 * handles to that listener.
 */
using AndroidX.Activity;

namespace Lantalia.App.Droid.Views
{
    public class MyOnBackPressedCallback : OnBackPressedCallback
    {
        private readonly IBackPressListener _backPressListener;

        /// <summary>
        /// While enabled, the dispatcher calls this callback instead of running the default back
        /// action.
        /// </summary>
        public MyOnBackPressedCallback(bool enabled, IBackPressListener backPressListener) : base(enabled)
        {
            _backPressListener = backPressListener;
        }

        public override void HandleOnBackPressed()
        {
            _backPressListener.OnBackPress();
        }
    }
}
