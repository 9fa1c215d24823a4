/*
 * Android activity, locked to portrait, for the account language selection screen. OnCreate
 * inflates a settings layout, gives the title a semi-bold font and binds it to the view model's
 * Title. Back presses close the view model before the activity's own handling, and start and stop
 * are traced in the log.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Settings.Account;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;
using LoggerHelper = Lantalia.App.Core.Helpers.LoggerHelper;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class AccountSettingsSelectLanguageView : MvxActivity
	{
		public new AccountSettingsSelectLanguageViewModel ViewModel
		{
			// The "as" cast yields null when the base view model is of another type.
			get => base.ViewModel as AccountSettingsSelectLanguageViewModel;
			set => base.ViewModel = value;
		}

		public override void OnBackPressed()
		{
			// CloseView runs first, so the view model is closed before the base handler finishes
			// the activity.
			ViewModel.CloseView();
			base.OnBackPressed();
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			this.SetContentView(Resource.Layout.SettingsSimpleFragmentView);

			IFontService fontService = Mvx.Resolve<IFontService>();
			fontService.SetFont(FindViewById<TextView>(Resource.Id.tvTitle), fontService.SemiBoldFont);

			var tvTitle = FindViewById<TextView>(Resource.Id.tvTitle);

			// The Title binding is set up only when the layout contains tvTitle.
			if (tvTitle != null)
			{
				var set = this.CreateBindingSet<AccountSettingsSelectLanguageView, AccountSettingsSelectLanguageViewModel>();

				set.Bind(tvTitle).To(vm => vm.Title);

				set.Apply();
			}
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
