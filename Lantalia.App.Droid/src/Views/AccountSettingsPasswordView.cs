/*
 * Two portrait settings screens that each load a layout, give the header title the semi-bold font
 * from the font service and bind that title to the view model's Title. The password screen sends
 * its action button to UpdatePassword, and its close button and back key to CloseView. The
 * principal-location screen handles only the back key, and it binds the title only when the header
 * view exists.
 */
using System.Linq.Expressions;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;
using View = Android.Views.View;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// AdjustResize makes the window shrink when the soft keyboard opens, so the fields stay above
    /// the keyboard.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class AccountSettingsPasswordView : BaseSettingsView<AccountSettingsPasswordViewModel>
    {
        public override void OnBackPressed()
        {
            // CloseView runs before base.OnBackPressed, so the view model hears of the close
            // before the default back handling runs.
            ViewModel.CloseView();
            base.OnBackPressed();
        }
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_account_settings_password);

            var fontService = Mvx.Resolve<IFontService>();

            fontService.SetFont(FindViewById<TextView>(Resource.Id.text_header_title), fontService.SemiBoldFont);
            // The action and close images act as buttons; only the action button starts the
            // password update.
            FindViewById<ImageView>(Resource.Id.button_action).Click += (sender, e) => ViewModel.UpdatePassword();
            FindViewById<ImageView>(Resource.Id.button_header_close).Click += (sender, e) => ViewModel.CloseView();
            
            // Apply turns the binding on, and from then on the header text follows the view
            // model's Title.
            var set = this.CreateBindingSet<AccountSettingsPasswordView, AccountSettingsPasswordViewModel>();
            set.Bind(FindViewById<TextView>(Resource.Id.text_header_title)).To(vm => vm.Title);
            set.Apply();
        }
    }
    
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class AccountSettingsPrincipleLocationView : MvxActivity
    {
        /// <summary>
        /// Hides the base ViewModel with a typed one; the as cast gives null if a view model of
        /// another type is attached, and the setter writes straight through to the base.
        /// </summary>
        new public AccountSettingsPrincipleLocationViewModel ViewModel
        {
            get => base.ViewModel as AccountSettingsPrincipleLocationViewModel;
            set => base.ViewModel = value;
        }
        
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
        }
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_account_settings_principle_location);
            
            var fontService = Mvx.Resolve<IFontService>();

            fontService.SetFont(FindViewById<TextView>(Resource.Id.text_header_title), fontService.SemiBoldFont);

           
            var headerTitle = FindViewById<TextView>(Resource.Id.text_header_title);
            // The title is bound only when the loaded layout has a header title view.
            if (headerTitle != null)
            {
                var set = this.CreateBindingSet<AccountSettingsPrincipleLocationView, AccountSettingsPrincipleLocationViewModel>();
                set.Bind(headerTitle).To(vm => vm.Title);
                set.Apply();
            }
        }
    }
}
