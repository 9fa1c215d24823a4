/*
 * Shows the account settings menu as a CrossUI dialog in a fragment: OnCreateView supplies a
 * header with a styled title, and OnActivityCreated builds the Root of two sections whose entries
 * run the view model's email, password, personal-info and location commands when selected.
 * OnResume hides the host's rootLayout and reloads stored settings each time the fragment comes
 * back into view.
 */
using System.Linq.Expressions;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Binding.BindingContext;
using Lantalia.App.Core.Config;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.CustomElements;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Droid.ListDialogFragment;
using Lantalia.App.Droid.Services;
using CrossUI.Droid.Dialog.Elements;

namespace Lantalia.App.Droid.Views.Settings.AccountSettings
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class AccountSettingsFragmentView 
		: SmListDialogFragment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Lantalia.App.Droid.Views.Settings.AccountSettings.AccountSettingsFragmentView"/> class.
        /// </summary>
		public AccountSettingsFragmentView()
        {
		}

	    public AccountSettingsViewModel ViewModel
        {
		    get { return base.ViewModel as AccountSettingsViewModel; }
		    set { base.ViewModel = value; }
	    }

	    #region Lifecycle

	    public override void OnCreate (Bundle bundle)
        {
			base.OnCreate(bundle);
		}

	    public override void OnResume()
	    {
	        base.OnResume();

            // Looks up rootLayout from the top of the view hierarchy, not inside this fragment,
            // and leaves it alone when absent; Invisible keeps its space in the layout.
            var settingsRoot = View.RootView.FindViewById<RelativeLayout>(Resource.Id.rootLayout);
	        if (settingsRoot != null)
	        {
	            settingsRoot.Visibility = ViewStates.Invisible;
	        }

            var settingsService = Mvx.Resolve<ISettingsService>();
            settingsService.Load();
		}

	    public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base view is created, but the inflated header is what this fragment returns as
			// its view.
			var rootView = base.OnCreateView(inflater, container, savedInstanceState);
			
			// Inflated with no parent, so layout parameters from the header's XML root are not
			// applied.
			var header = inflater.Inflate (Resource.Layout.account_settings_header, null);
			
            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(header.FindViewById<TextView> (Resource.Id.text), fontService.SemiBoldFont);
			
			return header;
		}

		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
			
            // One inline binding target serves every element; each Bind ties an element's
            // SelectedCommand to a command on AccountSettingsViewModel, so selecting the row runs
            // that command.
            var settings = this.CreateInlineBindingTarget<AccountSettingsViewModel>();
			
			// Labels and headers are read from the view model once, when Root is built, so later
			// changes to them are not shown.
			Root = new RootElement
            {	
			    new Section(ViewModel.SectionHeader)
			    {
                    new SubSettingsElement(ViewModel.EmailLabel, "SettingsSubElementHighlight")
                        .Bind(settings, element => element.SelectedCommand, model => model.AccountEmailAddressCommand),

                    new SubSettingsElement(ViewModel.PasswordLabel, "SettingsSubElementHighlight")
                        .Bind(settings, element => element.SelectedCommand, model => model.AccountPasswordCommand),

                    new SubSettingsElement(ViewModel.PersonalInfoLabel, "SettingsSubElementHighlight")
                        .Bind(settings, element => element.SelectedCommand, model => model.AccountAddressCommand)
			    },		
			    new Section(ViewModel.PreferencesSectionHeader)
			    {
			        new SubSettingsElement(ViewModel.PrincipleLocationLabel, "SettingsSubElementHighlight")
			            .Bind(settings, element => element.SelectedCommand, model => model.AccountPrincipleLocationCommand)
			    }
			};
		}
		
		/// <summary>
		/// Builds a section with a single element bound to SettingsViewModel.RevokeTokenDebug
		/// through its own binding target, and returns it for the caller to place.
		/// </summary>
		Section RevokeTokenSection()
		{
            var device = Mvx.Resolve<ILocationSettings>();
            var settings = this.CreateInlineBindingTarget<SettingsViewModel>();

            return new Section("DEBUG ACCESS TOKEN")
			{
                new SubSettingsElement("JUNK ACCESS TOKEN", "SettingsSubElement")
			        .Bind(settings, element => element.SelectedCommand, model => model.RevokeTokenDebug)
			};
		}
        #endregion
    }
}
