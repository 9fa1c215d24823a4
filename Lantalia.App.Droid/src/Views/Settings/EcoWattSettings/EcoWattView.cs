/*
 * Shows a portrait settings screen with a header and a web view that loads the view model's Url.
 * The header's font comes from the font service, and its text is bound to the view model's Title.
 * Back presses go through MyOnBackPressedCallback to OnBackPress, which closes the view model
 * before finishing the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views.Settings.EcoWattSettings
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class EcoWattView : BaseSettingsView<EcoWattViewModel>, IBackPressListener
    {
        public void OnBackPress()
        {
            // Closes through the view model first, so the navigation layer sees the screen leave
            // before the activity finishes.
            ViewModel.CloseView();
            Finish();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ecoWattLayout);
            // Registered as enabled, so back presses reach OnBackPress rather than the default
            // finish.
            OnBackPressedDispatcher.AddCallback(new MyOnBackPressedCallback(true, this));

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.privacy_header), fontService.SemiBoldFont);

            var bindings = this.CreateBindingSet<EcoWattView, EcoWattViewModel>();
            bindings.Bind(FindViewById<TextView>(Resource.Id.privacy_header)).To(vm => vm.Title);
            // The Title binding takes effect only once Apply runs.
            bindings.Apply();

            var webView = FindViewById<WebView>(Resource.Id.webView);
            webView.Settings.JavaScriptEnabled = true;
            webView.LoadUrl(ViewModel.Url);
        }

        public EcoWattView()
        {
        }
    }
}
