/*
 * Copy variant of the selectable-day dialog: it reuses the base dialog's layout, day list, save
 * button and cancel handling, and only swaps the day icon each time the dialog resumes.
 */
using Android.App;
using Lantalia.App.Core.ViewModels.Schedule;

namespace Lantalia.App.Droid.Views.Schedule
{
    public class ScheduleCopyView : ScheduleSelectableDayBaseView
    {
        public new ScheduleCopyViewModel ViewModel { get { return base.ViewModel as ScheduleCopyViewModel; } set { base.ViewModel = value; } }

        #region Overrides
        public override void OnResume()
        {
            base.OnResume();
            DayIconImageView.SetImageResource(Resource.Drawable.ScheduleCopyNew);
        }
        #endregion
    }
}
