/*
 * Delete variant of the selectable-day dialog: it keeps the base dialog's layout, day list and
 * cancel handling, and on each resume gives the save button a delete background and swaps the day
 * icon.
 */
using Android.App;
using Lantalia.App.Core.ViewModels.Schedule;

namespace Lantalia.App.Droid.Views.Schedule
{
    public class ScheduleDeleteDialogFragment : ScheduleSelectableDayBaseView
    {
        public new ScheduleDeleteViewModel ViewModel { get { return base.ViewModel as ScheduleDeleteViewModel; } set { base.ViewModel = value; } }

        #region Overrides
        public override void OnResume()
        {
            base.OnResume();
            SaveButton.SetBackgroundResource(Resource.Drawable.saveddeletebutton);
            DayIconImageView.SetImageResource(Resource.Drawable.ScheduleDelete);
        }
        #endregion
    }
}
