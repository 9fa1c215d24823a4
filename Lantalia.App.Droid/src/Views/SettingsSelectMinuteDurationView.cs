/*
 * Portrait screen for picking a duration in minutes. It follows the same steps as the other
 * selection activities: load the layout, style and bind the header title, close the view model on
 * back, and trace start and stop.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsSelectMinuteDurationView : MvxActivity
    {
        /// <summary>
        /// The getter casts with as and gives null for any other view model type; the setter writes
        /// straight through to the base property.
        /// </summary>
        new public SettingsSelectMinuteDurationViewModel ViewModel
		{
			get => base.ViewModel as SettingsSelectMinuteDurationViewModel;
			set => base.ViewModel = value;
		}
        
        public override void OnBackPressed()
        {
            // CloseView runs first, then the default back handling.
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_settings_select_minute_duration);
			

            // The semi-bold font is set on the header before the title binding is made below.
            Mvx.Resolve<IFontService>().SetFont(FindViewById<TextView>(Resource.Id.text_header_title), Mvx.Resolve<IFontService>().SemiBoldFont);
			
            var headerTitle = FindViewById<TextView>(Resource.Id.text_header_title);
            // The binding is made only when the layout contains the header title view.
            if (headerTitle != null)
            {
                var set = this.CreateBindingSet<SettingsSelectMinuteDurationView, SettingsSelectMinuteDurationViewModel>();
                set.Bind(headerTitle).To(vm => vm.Title);
                set.Apply();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Settings/LocationSettings/SettingsSelectMinuteDurationView.cs", "OnStart");
        }

        protected override void OnStop()
        {
            // The stop trace follows base.OnStop here, while the settings base class writes its
            // stop trace before calling the base method.
            base.OnStop();
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Settings/LocationSettings/SettingsSelectMinuteDurationView.cs", "OnStop");
        }
    }
}
