/*
 * View model with one greeting string. Its setter raises a property-changed notification so bound
 * views refresh.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels
{
    public class FirstViewModel : MvxViewModel
    {
        private string _hello = "Hello MvvmCross";
        public string Hello
        {
            get { return _hello; }
            // The notification fires on every assignment, even when the new value equals the old
            // one.
            set { _hello = value; RaisePropertyChanged(() => Hello); }
        }
    }
}
