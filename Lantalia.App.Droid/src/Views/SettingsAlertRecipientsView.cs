/*
 * Portrait settings screen that lists alert recipients, binds its title to the view model and
 * closes through the view model from both the back key and the exit button.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class SettingsAlertRecipientsView : BaseSettingsView<SettingsAlertRecipientsViewModel>
	{
		public override void OnBackPressed()
		{
			// The view model is told to close before the base back handling runs.
			ViewModel.CloseView();
			base.OnBackPressed();
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// The layout must contain the title_label, exitButton and listview ids looked up
			// below.
			SetContentView(Resource.Layout.SettingsAlertRecipientsView);

			var fontService = Mvx.Resolve<IFontService>();
			fontService.SetFont(FindViewById<TextView>(Resource.Id.title_label), fontService.SemiBoldFont);

			FindViewById<ImageView>(Resource.Id.exitButton).Click += (object sender, System.EventArgs e) =>
			{
				ViewModel.CloseView();
			};

			(this.CreateBindingSet<SettingsAlertRecipientsView, SettingsAlertRecipientsViewModel>()).Bind(FindViewById<TextView>(Resource.Id.title_label))
																												  .To(vm => vm.Title)
																												  .Apply();

			var listView = FindViewById<MvxListView>(Resource.Id.listview);

			// Handing over this activity's binding context lets the list rows bind against it,
			// while the adapter sets each row's name font.
			listView.Adapter = new AlertRecipientsItemAdapter(listView.Context, (IMvxAndroidBindingContext)BindingContext);

		}

	}
}
