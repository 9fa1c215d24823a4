/*
 * A dialog for choosing how long a quick action lasts, using a number picker over strings from
 * QuickActionsSettingsViewModel. Picker moves and the OK button both send the displayed string to
 * UpdateSetUntil. When the view model changes SetUntilDate itself, the picker is moved to match
 * after a short delay. A subscription made in the constructor closes the view on a successful save
 * and is disposed in OnDestroy, and resume and pause mirror the dialog's visibility into
 * IsVisible.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Lantalia.DataServices.Facades.Models.Enums;
using static MvvmCross.Binding.Droid.BindingContext.MvxBindingContextOwnerExtensions;

namespace Lantalia.App.Droid.Views
{
    public class QuickActionsSettingsDialogFragment : MvxDialogFragment<QuickActionsSettingsViewModel>
    {
        private readonly Context _context;
        private readonly IMvxMessenger _messenger;
        private NumberPicker _numberPicker;
        private MvxSubscriptionToken _saveProgressToken;

        /// <summary>
        /// Android recreates fragments through a public parameterless constructor; this one leaves
        /// the context null.
        /// </summary>
        public QuickActionsSettingsDialogFragment() : this(null)
        {
        }

        public QuickActionsSettingsDialogFragment(Context context)
        {

            _context = context;
            // Resolved in the constructor, so the subscription below exists from construction
            // until OnDestroy disposes it.
            _messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
            // A saved quick action closes the dialog; a failed one leaves it open behind its alert.
            _saveProgressToken = _messenger.SubscribeOnMainThread<QuickActionSettingsMessage>(message =>
            {
                if (message.RequestState == QuickActionSettingsMessage.QuickActionSettingsState.Success)
                    ViewModel.CloseView();
            });
        }

        public override void OnDestroy()
        {
            ViewModel.EnsureMessageSubscriptionsRemoved();
            _saveProgressToken.Dispose();
            base.OnDestroy();
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            EnsureBindingContextSet(savedState);

            var view = this.BindingInflate(Resource.Layout.fragment_dialog_quickactions, null);

            // The dialog is built from the context given to the constructor, or from the
            // fragment's activity when none was given.
            Dialog dialog = new Dialog(_context ?? Activity, Resource.Style.DialogTheme) { };
            // -1 for both sides is MATCH_PARENT, so the content fills the dialog window.
            dialog.AddContentView(view, new Android.Views.ViewGroup.LayoutParams(-1, -1));

            Button minusButton = view.FindViewById<Button>(Resource.Id.set_until_minus);
            Button plusButton = view.FindViewById<Button>(Resource.Id.set_until_plus);
            Button confirmButton = view.FindViewById<Button>(Resource.Id.set_until_modal_confirm_button);
            Button okButton = view.FindViewById<Button>(Resource.Id.set_until_modal_ok_button);
            TextView moreOptionsTextView = view.FindViewById<TextView>(Resource.Id.more_options_textView);
            _numberPicker = view.FindViewById<NumberPicker>(Resource.Id.set_until_picker);

            okButton.Click += (sender, e) =>
            {
                // Sends the text shown at the current index, not the index itself: with displayed
                // values A, B, C and Value 2 it sends C.
                ViewModel.UpdateSetUntil(_numberPicker.GetDisplayedValues()[_numberPicker.Value]);
            };

            var fontService = MvvmCross.Platform.Mvx.Resolve<IFontService>();
            fontService.SetFont(minusButton, fontService.SemiBoldFont);
            fontService.SetFont(plusButton, fontService.SemiBoldFont);
            fontService.SetFont(confirmButton, fontService.SemiBoldFont);
            fontService.SetFont(okButton, fontService.SemiBoldFont);
            fontService.SetFont(moreOptionsTextView, fontService.SemiBoldFont);

            // Without set-until support the picker keeps its defaults, and no picker or view model
            // handlers are attached.
            if (ViewModel.SupportsSetUntil)
            {
                var displayedValues = ViewModel.GetUntilData().ToArray();

                _numberPicker.MinValue = 0;
                // The range covers exactly the supplied strings: five entries give 0 to 4.
                _numberPicker.MaxValue = displayedValues.Length - 1;
                _numberPicker.SetDisplayedValues(displayedValues);
                // Blocking descendants stops the picker's text field from taking focus and opening
                // the keyboard.
                _numberPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
                _numberPicker.WrapSelectorWheel = false;
                _numberPicker.Value = ViewModel.GetUntilDataIndex(ViewModel.InitialSetUntilDate);

                _numberPicker.ValueChanged += (sender, e) =>
                {
                    ViewModel.UpdateSetUntil(e.Picker.GetDisplayedValues()[e.NewVal]);
                };

                ViewModel.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == (nameof(QuickActionsSettingsViewModel.SetUntilDate)))
                    {
                        // For Addition actions the picker is left where the user put it.
                        if (ViewModel.QuickActionType != QuickActionType.Addition)
                        {
                            var numberPickerValue = _numberPicker.Value;
                            var dataIndexValue = ViewModel.GetUntilDataIndex(ViewModel.SetUntilDate);
                            // Comparing indexes avoids a loop. A picker move that sets
                            // SetUntilDate yields the same index and is ignored here, so only
                            // changes made by the view model move the picker.
                            if (ViewModel.SetUntilDate != null && numberPickerValue != dataIndexValue)
                            {
                                // Posted 400 ms later on the current thread's looper, or on the
                                // main looper if the thread has none. The target index is captured
                                // now, so a later change posts its own update.
                                new Handler(Looper.MyLooper() ?? Looper.MainLooper).PostDelayed(() =>
                                {
                                    _numberPicker.Value = dataIndexValue;
                                }, 400);

                            }
                        }
                    }
                };
            }

            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();

            LoggerHelper.TraceView();
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // Dismissing by any route also closes the view model's view.
            ViewModel.CloseView();
            base.OnDismiss(dialog);
        }

        public override void OnResume()
        {
            base.OnResume();

            ViewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();

            ViewModel.IsVisible = false;
        }
    }
}
