/*
 * Builds a dialog from a bound layout with a title, a subtitle, a list and a save button, all set
 * in the semibold font. The list uses a nested adapter that reapplies that font to each row it
 * returns. Save runs the view model's SaveClicked, then a one-shot timer closes the view a second
 * later by posting CloseView back to the UI thread. Back runs CloseView at once, and touching
 * outside cancels the dialog, which runs ButtonClicked instead.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using static MvvmCross.Binding.Droid.BindingContext.MvxBindingContextOwnerExtensions;
using MvvmCross.Platform;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid.Views
{
    public class StringPickerRadioDialogFragment : MvxDialogFragment
    {
        View _currentView;
        public new StringPickerRadioViewModel ViewModel
        {
            get => base.ViewModel as StringPickerRadioViewModel;
            set => base.ViewModel = value;
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The binding context is set up first, so BindingInflate has a context to bind the
            // inflated layout against.
            EnsureBindingContextSet(savedState);

            _currentView = this.BindingInflate(Resource.Layout.dialog_string_picker_radio, null);

            var fontService = Mvx.Resolve<IFontService>();

            fontService.SetFont(_currentView.FindViewById<TextView>(Resource.Id.title), fontService.SemiBoldFont);
            fontService.SetFont(_currentView.FindViewById<TextView>(Resource.Id.titleSubtitle), fontService.SemiBoldFont);
            fontService.SetFont(_currentView.FindViewById<TextView>(Resource.Id.saveButton), fontService.SemiBoldFont);

            var myList = (MvxListView)_currentView.FindViewById(Resource.Id.my_list);
            // The adapter is given the fragment's binding context, so the rows bind against the
            // same view model as the rest of the dialog.
            myList.Adapter = new MyListAdapter(myList.Context, (MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext)BindingContext);

            var dialog = new Dialog(Context, Resource.Style.DialogTempPicker);
            dialog.KeyPress += dialog_KeyPress;

            _currentView.FindViewById<TextView>(Resource.Id.saveButton).Click += click_saveButton;
            // A touch outside cancels the dialog, which leads to OnCancel rather than to the Back
            // handler.
            dialog.SetCanceledOnTouchOutside(true);
            dialog.SetContentView(_currentView);

            return dialog;
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            // Cancelling runs ButtonClicked, unlike Back, which runs CloseView.
            ViewModel.ButtonClicked.Execute();
        }

        public override void OnPause()
        {
            base.OnPause();
            System.GC.Collect();
        }

        public class MyListAdapter : MvxAdapter
        {
            /// <summary>
            /// This constructor has no binding context; the dialog itself uses the other one.
            /// </summary>
            public MyListAdapter(Context context) : base(context) { }

            public MyListAdapter(Context context, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var view = base.GetView(position, convertView, parent);

                var fontService = Mvx.Resolve<IFontService>();
                // The font is set on every GetView call, because recycled rows come from the base
                // adapter too.
                fontService.SetFont(view.FindViewById<TextView>(Resource.Id.item), fontService.SemiBoldFont);

                return view;
            }

        }

        private void dialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            // Only the key-up of Back is acted on, so one press runs CloseView once rather than
            // for both the down and the up event.
            if (e.KeyCode == Keycode.Back && e.Event.Action == KeyEventActions.Up)
            {
                ViewModel.CloseView.Execute();
            }
        }

        private void click_saveButton(object sender, EventArgs e)
        {
            ViewModel.SaveClicked.Execute();
            // The dialog closes one second after saving. AutoReset false makes the timer fire
            // once.
            var timer = new System.Timers.Timer { Interval = 1000, AutoReset = false };
            // The handler runs when the timer fires, not on the UI thread, which is why
            // SaveDelayComplete posts its work back to the activity.
            timer.Elapsed += SaveDelayComplete;
            timer.Start();
        }

        private void SaveDelayComplete(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer fires on a background thread. With the fragment detached, Activity is null
            // and the close is skipped.
            if (Activity != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    ViewModel.CloseView.Execute();
                });
            }
        }
    }
}
