/*
 * An MvvmCross activity showing the current forecast in portrait. OnCreate inflates the layout,
 * gives each text view a regular or semi-bold font from IFontService, restores the view model from
 * the saved bundle and then calls PostInit. OnPause saves the view model back. OnStart and OnStop
 * start and stop the analytics tracker, OnStart also publishes a "WeatherOpen" view message, and
 * back press closes the view model's view before the default back handling.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Droid.Persistence;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CurrentForecastView : MvxActivity
	{
		public CurrentForecastView()
        {
        }

        /// <summary>
        /// Hides the base property with a typed one; the getter yields null when the base view
        /// model is another type, and OnCreate's PostInit call would then throw.
        /// </summary>
        public new CurrentForecastViewModel ViewModel
        {
            get { return base.ViewModel as CurrentForecastViewModel; }
            set { base.ViewModel = value; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            MvxTrace.Trace("CurrentForecastView.OnCreate");
            base.OnCreate(bundle);

            // Link to layout XML for page content
            SetContentView(Resource.Layout.viewCurrentForecast);

	        // FindViewById needs the layout set by SetContentView, so fonts are applied only after
	        // it.
	        IFontService fontService = Mvx.Resolve<IFontService>();

	        fontService.SetFont(FindViewById<TextView>(Resource.Id.temperatureTitle), fontService.RegularFont);
			fontService.SetFont(FindViewById<TextView>(Resource.Id.forecastSummary), fontService.RegularFont);

	        fontService.SetFont(FindViewById<TextView>(Resource.Id.tvTemperature), fontService.SemiBoldFont);
	        fontService.SetFont(FindViewById<TextView>(Resource.Id.tvPrecipitationValue), fontService.RegularFont);

			fontService.SetFont(FindViewById<TextView>(Resource.Id.forecastTitle), fontService.SemiBoldFont);

	        fontService.SetFont(FindViewById<TextView>(Resource.Id.tvHumidityValue), fontService.SemiBoldFont);
	        
            fontService.SetFont(FindViewById<TextView>(Resource.Id.tvWindValue), fontService.RegularFont);
			
			try{
				// A failed restore is only logged, so the view model keeps its created state and
				// PostInit still runs.
				Persistence.CurrentForecastViewModelStore.Restore(ViewModel, bundle);
			}catch(System.Exception ex){
				MvxTrace.Warning("CurrentForecastView.OnCreate - exception caught {0}", ex);
			}
			ViewModel.PostInit();
		}

		protected override void OnResume()
        {
            // Sets the enter and leave animations for the transition that brought this activity
            // forward.
            this.OverridePendingTransition(Resource.Transition.anim_enter, Resource.Transition.anim_leave);
			base.OnResume();
		}

		protected override void OnPause()
		{
            base.OnPause();
            // Enter animation 0 means none; anim_close plays as this activity leaves. A failed
            // save is only logged, so pausing never fails because of persistence.
            this.OverridePendingTransition(0, Resource.Transition.anim_close);
			try{			
				Persistence.CurrentForecastViewModelStore.Save(ViewModel);
			}catch(System.Exception ex){
				MvxTrace.Warning("CurrentForecastView.OnPause - exception caught {0}", ex);
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			// Start and stop are paired with OnStart and OnStop, so tracking covers only the time
			// the activity is visible.
			GoogleAnalyticsHelper.Instance.StartTracker(this);
			Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "WeatherOpen"));
		}

		protected override void OnStop()
		{
			base.OnStop();
			GoogleAnalyticsHelper.Instance.StopTracker(this);
		}

        public override void OnBackPressed()
        {
            // The view model is told to close before base.OnBackPressed runs the default back
            // handling.
            ViewModel.CloseView();
                base.OnBackPressed();
		}
    }
}
