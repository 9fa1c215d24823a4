/*
 * Hosts the four bottom tabs of a location screen, comfort, security, weather and settings. It
 * keeps their icons, header title and analytics events in step with the selected tab. AddTabs adds
 * exactly one fragment per tag in that order, using an error fragment for comfort or security when
 * the location lacks the needed system, so icon indices 0 to 3 in OnTabChanged match the tags. A
 * binding from the view model's NavigateToSettings can switch to settings, and OnStart may move to
 * security; the _isOnSettingsPage flag, kept by OnTabChanged, stops OnStart from leaving settings.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Lantalia.App.Core.Resources.LocalStrings;
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Models.Enums;

using Object = Java.Lang.Object;

namespace Lantalia.App.Droid.Views
{
    public class LocationTabBarControllerFragmentView : MvxTabsFragment
    {
        /// <summary>
        /// Null when the bound view model is of another type.
        /// </summary>
        public LocationTabBarControllerViewModel ViewModel => base.ViewModel as LocationTabBarControllerViewModel;

        private bool _navigateToSettings;
        private bool _isOnSettingsPage;

        public LocationTabBarControllerFragmentView() : base(Resource.Layout.location_tabbar_controller_view, Resource.Id.tabhost)
        {
        }
        /// <summary>
        /// Bound from the view model in OnViewCreated; setting true selects the settings tab and
        /// starts the settings tab's smart connection navigation for this location, while false is
        /// only stored.
        /// </summary>
        public bool NavigateToSettings
        {
            get
            {
                return _navigateToSettings;
            }
            set
            {
                _navigateToSettings = value;
                if (NavigateToSettings)
                {
                    SetTab("settings");
                    ViewModel.SettingsTab.SmartConnectionNavigation(ViewModel.LocationId);
                }
            }
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Applying the binding can run the NavigateToSettings setter right away with the view
            // model's current value.
            var bindingSet = this.CreateBindingSet<LocationTabBarControllerFragmentView, LocationTabBarControllerViewModel>();
            bindingSet.Bind(this).For(v => v.NavigateToSettings).To(vm => vm.NavigateToSettings);
            bindingSet.Apply();
        }

        public override void OnStart()
        {
            base.OnStart();
            // Keeps the settings tab when the fragment restarts while it was selected, instead of
            // jumping to security.
            if (_isOnSettingsPage)
            {
                return;
            }
            // A location with security but no gateway has only an error fragment under comfort, so
            // the security tab is shown first.
            if (ViewModel.HasSecuritySystem && !ViewModel.HasGateway)
            {
                SetTab("security");
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
        }

        public override void OnTabChanged(string tag)
        {
            base.OnTabChanged(tag);
            // Cleared on every change and set again only in the settings branch below.
            _isOnSettingsPage = false;
            // Each icon is blue when its tag is selected and grey otherwise; an unknown tag greys
            // all four and updates neither the header nor analytics.
            setTabIcon(0, tag.Equals("comfort") ? Resource.Drawable.tight_comfort_icon_blue : Resource.Drawable.tight_comfort_icon_grey);
            setTabIcon(1, tag.Equals("security") ? Resource.Drawable.tight_security_icon_blue : Resource.Drawable.tight_security_icon_grey);
            setTabIcon(2, tag.Equals("weather") ? Resource.Drawable.tight_weather_icon_blue : Resource.Drawable.tight_weather_icon_grey);
            setTabIcon(3, tag.Equals("settings") ? Resource.Drawable.tight_properties_icon_blue : Resource.Drawable.tight_properties_icon_grey);

            if (tag.Equals("comfort"))
            {
                ViewModel.TrackBottomTabsViewEvent("Select Location Tab");

                // The location name becomes the header only when comfort shows a real zone view,
                // which needs both a gateway and a temperature control system; the error cases
                // show the generic comfort label.
                if (ViewModel.HasGateway && ViewModel.HasTempControlSystem)
                {
                    UpdateHeaderText(ViewModel.LocationName.ToUpper());
                }
                else
                {
                    UpdateHeaderText(LocalStrings.ToolbarComfortLabel.ToUpper());
                }
            }
            else if (tag.Equals("security"))
            {
                ViewModel.TrackBottomTabsViewEvent("Select Security Tab");
                UpdateHeaderText(LocalStrings.ToolbarSecurityLabel.ToUpper());
            }
            else if (tag.Equals("weather"))
            {
                ViewModel.TrackBottomTabsViewEvent("Select Weather Tab");
                UpdateHeaderText(LocalStrings.ToolbarWeatherLabel.ToUpper());
            }
            else if (tag.Equals("settings"))
            {
                ViewModel.TrackBottomTabsViewEvent("Select Settings Tab");
                _isOnSettingsPage = true;
                UpdateHeaderText(LocalStrings.ToolbarSettingsLabel.ToUpper());
            }
        }

        protected override void AddTabs(Bundle args)
        {
            // Comfort fragment choice: no gateway gives the no-system error, and a gateway without
            // temperature control gives the no-thermostat error. Otherwise the system type picks
            // the single-zone or multizone view, and any other type gets the unknown-system error;
            // all three error fragments share ComfortErrorTab.
            if (ViewModel.HasGateway)
            {
                if (ViewModel.HasTempControlSystem)
                {
                    switch (ViewModel.LocationSystemType)
                    {
                        case LocationViewType.SingleZone:
                            this.AddTab<LocationSingleZoneFragmentView>("comfort", Resource.Layout.tab_fragment, Resource.Drawable.tight_comfort_icon_grey, LocalStrings.ToolbarComfortLabel, args, ViewModel.ComfortSingleZoneTab);
                            break;

                        case LocationViewType.MultizoneView:
                            this.AddTab<LocationFragmentView>("comfort", Resource.Layout.tab_fragment, Resource.Drawable.tight_comfort_icon_grey, LocalStrings.ToolbarComfortLabel, args, ViewModel.ComfortTab);
                            break;

                        default:
                            this.AddTab<ErrorComfortUnknownSystemFragmentView>("comfort", Resource.Layout.tab_fragment, Resource.Drawable.tight_comfort_icon_grey, LocalStrings.ToolbarComfortLabel, args, ViewModel.ComfortErrorTab);
                            break;
                    }
                }
                else
                {
                    this.AddTab<ErrorComfortNoThermostatFragmentView>("comfort", Resource.Layout.tab_fragment, Resource.Drawable.tight_comfort_icon_grey, LocalStrings.ToolbarComfortLabel, args, ViewModel.ComfortErrorTab);
                }
            }
            else
            {
                this.AddTab<ErrorComfortNoSystemFragmentView>("comfort", Resource.Layout.tab_fragment, Resource.Drawable.tight_comfort_icon_grey, LocalStrings.ToolbarComfortLabel, args, ViewModel.ComfortErrorTab);
            }

            if (ViewModel.HasSecuritySystem)
            {
                this.AddTab<Security.SecurityView>("security", Resource.Layout.tab_fragment, Resource.Drawable.tight_security_icon_grey, LocalStrings.ToolbarSecurityLabel, args, ViewModel.SecurityTab);
            }
            else
            {
                this.AddTab<ErrorSecurityNoSystemFragmentView>("security", Resource.Layout.tab_fragment, Resource.Drawable.tight_security_icon_grey, LocalStrings.ToolbarSecurityLabel, args, ViewModel.SecurityErrorTab);
            }

            // Weather and settings are added in every case, so they always sit at positions 2 and
            // 3.
            this.AddTab<CurrentForecastFragmentView>("weather", Resource.Layout.tab_fragment, Resource.Drawable.tight_weather_icon_grey, LocalStrings.ToolbarWeatherLabel, args, ViewModel.WeatherTab);
            this.AddTab<SettingsView>("settings", Resource.Layout.tab_fragment, Resource.Drawable.tight_properties_icon_grey, LocalStrings.ToolbarSettingsLabel, args, ViewModel.SettingsTab);
        }

        void UpdateHeaderText(string text)
        {
            // Exact type comparison: only a host whose type is LeftMenuView itself gets the header
            // text, not a subclass; any other host leaves the header unchanged.
            if (Activity.GetType() == typeof(LeftMenuView))
            {
                (Activity as LeftMenuView).UpdateHeaderText(text);
            }
        }
    }
}
