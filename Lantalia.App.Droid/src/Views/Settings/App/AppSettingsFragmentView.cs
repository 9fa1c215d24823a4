/*
 * MvvmCross fragment for app settings that inflates a recycler layout with a bottom button through
 * binding inflation, so its bindings resolve against AppSettingsViewModel.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Core.ViewModels.Settings.App;

namespace Lantalia.App.Droid.Views.Settings.App
{
    
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class AppSettingsFragmentView : MvxFragment
	{
        public new AppSettingsViewModel ViewModel
		{
			get => base.ViewModel as AppSettingsViewModel;
			set => base.ViewModel = value;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// The base result is discarded, and a null parent means the view is not attached to
			// the container here.
			var view = this.BindingInflate(Resource.Layout.SettingsTopRecyclerWithBottomBtnFragment, null);
			
			return view;
		}
	}
}
