/*
 * Base screen for the account location settings: OnCreate loads the layout, sets the heading font
 * and takes the title from the view model, and OnResume reloads stored settings and waits for a
 * DialogContentLoadedMessage before turning on the view model's SaveOnSet. The subscription made
 * on each resume is dropped in OnStop or on back, and analytics tracking spans OnStart to OnStop.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public abstract class OldAccountSettingsPrincipleLocationView 
		: BaseSettingsView
	{
		private MvxInlineBindingTarget<AccountSettingsPrincipleLocationViewModel> _target;

		/// <summary>
		/// Keeping the token in a field keeps the messenger subscription alive, as MvvmCross drops
		/// subscriptions whose token has been collected.
		/// </summary>
		MvxSubscriptionToken _contentLoadedToken;
		IMvxMessenger _messenger;

        protected OldAccountSettingsPrincipleLocationView()
        {
        }

	    public AccountSettingsPrincipleLocationViewModel ViewModel
        {
		    get { return base.ViewModel as AccountSettingsPrincipleLocationViewModel; }
		    set { base.ViewModel = value; }
	    }

	    protected override void OnResume()
        {
			base.OnResume();			
			
			// ensure the Settings stored are fresh
			var settingsService = Mvx.Resolve<ISettingsService>();
		    settingsService.Load();
			
			// _messenger is set in OnCreate, which Android runs before OnResume; each resume
			// replaces the token with a new one.
			_contentLoadedToken = _messenger.SubscribeOnMainThread<DialogContentLoadedMessage>(CreateView);
		}
		
		void CreateView(DialogContentLoadedMessage obj)
		{
			// SaveOnSet is turned on only once the dialog content is reported loaded, not at
			// resume.
			ViewModel.SaveOnSet = true;	
		}

		protected override void OnCreate(Bundle bundle)
        {
			base.OnCreate(bundle);
			
			_messenger = Mvx.Resolve<IMvxMessenger>();			
			
            SetContentView(Resource.Layout.account_prin_loc_category);
			
			var fontService = Mvx.Resolve<IFontService>();
			fontService.SetFont(FindViewById<TextView> (Resource.Id.text), fontService.SemiBoldFont);
			
            _target = this.CreateInlineBindingTarget<AccountSettingsPrincipleLocationViewModel>();	
			
			Title = ViewModel.Title;
		}
		
		protected override void OnStart()
        {
			base.OnStart();	
            GoogleAnalyticsHelper.Instance.StartTracker(this);
		}
		
		protected override void OnStop()
        {
			base.OnStop();
			
            GoogleAnalyticsHelper.Instance.StopTracker(this);
			_messenger.Unsubscribe<DialogContentLoadedMessage>(_contentLoadedToken);
		}
				
		public override void OnBackPressed()
        {
			// The view model is closed before the activity's own back handling finishes the
			// screen.
			ViewModel.CloseView();
			base.OnBackPressed();
			_messenger.Unsubscribe<DialogContentLoadedMessage>(_contentLoadedToken);
		}

        private class ShouldBeCheckedIndexConverter 
			: MvvmCross.Platform.Converters.MvxValueConverter
		{
			private readonly int _id;
			
			public ShouldBeCheckedIndexConverter(int id)
			{
				_id = id;
			}
			
			/// <summary>
			/// value must be a boxed int; e.g. with id 2, a value of 2 gives true and 3 gives
			/// false.
			/// </summary>
			public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				return ((int)value == _id);
			}
			
			public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				// A checked control writes its id back; an unchecked one returns DoNothing, so the
				// bound source keeps its value.
				if ((bool)value)
					return _id;

			    return MvvmCross.Platform.Converters.MvxBindingConstant.DoNothing;
			}
		}
		
	}
}
