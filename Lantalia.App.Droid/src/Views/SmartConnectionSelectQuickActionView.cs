/*
 * Portrait-only activity for choosing a quick action for a smart connection. OnCreate inflates a
 * settings recycler layout, sets the title to a semi-bold font and binds it to the view model's
 * Title. A back press closes the view model before the default back handling, and OnStart and
 * OnStop each write a view trace to the log.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.SmartHome;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;
using LoggerHelper = Lantalia.App.Core.Helpers.LoggerHelper;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class SmartConnectionSelectQuickActionView : MvxActivity
	{
		public new SmartConnectionSelectQuickActionViewModel ViewModel
		{
			// Returns null when the bound view model is not a
			// SmartConnectionSelectQuickActionViewModel.
			get => base.ViewModel as SmartConnectionSelectQuickActionViewModel;
			set => base.ViewModel = value;
		}

		public override void OnBackPressed()
		{
			// Closing the view model comes before base.OnBackPressed, which finishes the activity.
			ViewModel.CloseView();
			base.OnBackPressed();
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			this.SetContentView(Resource.Layout.SettingsTopRecyclerSingleFragment);

			IFontService fontService = Mvx.Resolve<IFontService>();
			fontService.SetFont(FindViewById<TextView>(Resource.Id.tvTitle), fontService.SemiBoldFont);

			var set = this.CreateBindingSet<SmartConnectionSelectQuickActionView, SmartConnectionSelectQuickActionViewModel>();

			// tvTitle is looked up again and bound without a null check, so this layout must
			// contain it.
			set.Bind(FindViewById<TextView>(Resource.Id.tvTitle)).To(vm => vm.Title);

			set.Apply();
		}

		protected override void OnStart()
		{
			base.OnStart();
			LoggerHelper.TraceView();
		}

		protected override void OnStop()
		{
			base.OnStop();
			LoggerHelper.TraceView();
		}
	}
}
