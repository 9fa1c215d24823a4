/*
 * Builds a dialog fragment in which the user picks days from a bound list and confirms with a save
 * button. OnCreateDialog inflates the shared popup layout through MvvmCross binding, caches the
 * title, instruction, icon and save-button views so subclasses can restyle them in OnResume, and
 * attaches DayButtonAdapter to the day list. That adapter lets the base MvxAdapter inflate and
 * bind each row, then sets its text to the semi-bold font. Cancelling the dialog closes the view
 * model.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using System;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views.Schedule
{
    public class DayButtonAdapter : MvxAdapter
    {
        public DayButtonAdapter(Context context) : base(context)
        {
        }

        public DayButtonAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The base adapter inflates or reuses and binds the row, so the font is set again each
            // time a row is shown or recycled.
            View view = base.GetView(position, convertView, parent);
            IFontService fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.popup_day_button_item_round_text), fontService.SemiBoldFont);

            return view;
        }
    }

    public class ScheduleSelectableDayBaseView : MvxDialogFragment
    {
        #region Properties
        public new ScheduleSelectableDayBaseViewModel ViewModel { get { return base.ViewModel as ScheduleSelectableDayBaseViewModel; } set { base.ViewModel = value; } }
        protected View CurrentView { get; set; }
        protected Button SaveButton { get; set; }
        protected ImageView DayIconImageView { get; set; }
        protected TextView TextViewTitle { get; set; }
        protected TextView TextViewInstruction { get; set; }
        #endregion

        #region Overrides
        public override Dialog OnCreateDialog(Bundle bundle)
        {
            // This must come before BindingInflate, which needs a binding context to attach the
            // layout's bindings to the view model.
            EnsureBindingContextSet(bundle);

            CurrentView = this.BindingInflate(Resource.Layout.user_prompt_popup, null);
            IFontService fontService = Mvx.Resolve<IFontService>();

            TextViewTitle = CurrentView.FindViewById<TextView>(Resource.Id.popup_weekly_title_textview);
            TextViewInstruction = CurrentView.FindViewById<TextView>(Resource.Id.popup_weekly_instruction_textview);
            DayIconImageView = CurrentView.FindViewById<ImageView>(Resource.Id.popup_day_icon);

            fontService.SetFont(TextViewTitle, fontService.SemiBoldFont);
            fontService.SetFont(TextViewInstruction, fontService.SemiBoldFont);

            var listView = CurrentView.FindViewById<MvxListView>(Resource.Id.popup_day_button_listview);
            // Handing over the fragment's binding context makes rows inflate under this fragment's
            // context instead of a separate one.
            listView.Adapter = new DayButtonAdapter(listView.Context, (IMvxAndroidBindingContext)BindingContext);

            var dialog = new Dialog(Context, Resource.Style.CustomDialog);

            SaveButton = CurrentView.FindViewById<Button>(Resource.Id.popup_save);
            // The label is upper-cased and then reused as the content description, so
            // accessibility services read the same text that is shown.
            SaveButton.Text = ViewModel.SaveButtonText.ToUpper();
            SaveButton.ContentDescription = SaveButton.Text;

            dialog.SetContentView(CurrentView);
            return dialog;
        }
        public override void OnCancel(IDialogInterface dialog)
        {
            // A cancelled dialog, for example one dismissed with back, still closes its view model
            // so the view model's state matches the screen.
            ViewModel.Close();
        }
        public override void OnPause()
        {
            base.OnPause();
            GC.Collect();
        }
        #endregion
    }
}
