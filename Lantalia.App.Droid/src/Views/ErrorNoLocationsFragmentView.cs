/*
 * Fragment shown when there are no locations. It returns the bound no-locations layout in place of
 * the base view and, on every start, publishes an analytics message naming the view
 * NoLocationOpen.
 */
using Lantalia.App.Core.ViewModels;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.Helpers;
using Std = System;
using Lantalia.App.Droid.Helpers;
using MvvmCross.Droid.Support.V4;
using Jallavik.Localisation;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using MvvmCross.Platform;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class ErrorNoLocationsFragmentView : MvxFragment
	{
		public ErrorNoLocationsFragmentView()
		{
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base call's view is discarded; only the bound layout below is returned.
			var ignored = base.OnCreateView(inflater, container, savedInstanceState);

			var notesView = this.BindingInflate(Resource.Layout.view_errornolocations, null);

			return notesView;
		}

        public override void OnStart()
		{
			base.OnStart();
            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "NoLocationOpen"));
		}
	}
}
