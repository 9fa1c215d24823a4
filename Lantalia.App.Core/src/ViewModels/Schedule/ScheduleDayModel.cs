/*
 * Bindable day name. SetProperty raises change notification only when the value actually differs.
 */
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public class ScheduleDayModel : MvxViewModel
    {
        string _name;

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
    }
}
