/*
 * Activity for changing the PIN, locked to portrait. OnCreate loads the layout and sets a
 * semi-bold font on the title. It binds the title text to the view model's Title and caps all
 * three PIN fields at four characters. The back arrow runs the view model's validate-and-update
 * step, while the close button and the hardware back key close the view model.
 */
using System;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;

namespace Lantalia.App.Droid
{
    /// <summary>
    /// AdjustPan pans the window so the focused PIN field stays visible above the soft keyboard,
    /// and the layout is not resized.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class SettingsChangePinView : BaseSettingsView<SettingsChangePinViewModel>
    {
        public override void OnBackPressed()
        {
            // The view model is closed first, then the default back handling runs.
            ViewModel.CloseView();

            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout must be set before the FindViewById calls below, which would otherwise
            // return null.
            SetContentView(Resource.Layout.settings_change_pin_view);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txt_title), fontService.SemiBoldFont);

            // Unlike the close button, the back arrow awaits validation and update of the PIN. The
            // lambda is async, so the click handler returns while the update is still running.
            FindViewById<ImageView>(Resource.Id.btn_back_arrow).Click += async (sender, e) => await ViewModel.ValidateAndUpdatePin();

            FindViewById<ImageView>(Resource.Id.btn_close).Click += (sender, e) => ViewModel.CloseView();

            var bindingSet = this.CreateBindingSet<SettingsChangePinView, SettingsChangePinViewModel>();

            bindingSet.Bind(FindViewById<TextView>(Resource.Id.txt_title))
                .To((SettingsChangePinViewModel vm) => vm.Title);

            // None of the bindings declared on the set take effect until Apply is called.
            bindingSet.Apply();

            // One filter array is shared by all three fields. It cuts off typed or pasted input
            // beyond four characters.
            var filters = new IInputFilter[]
            {
                new InputFilterLengthFilter(4)
            };

            FindViewById<EditText>(Resource.Id.current_pin).SetFilters(filters);
            FindViewById<EditText>(Resource.Id.new_pin).SetFilters(filters);
            FindViewById<EditText>(Resource.Id.confirm_pin).SetFilters(filters);
        }
    }
}
