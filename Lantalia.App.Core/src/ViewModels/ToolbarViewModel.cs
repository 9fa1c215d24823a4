/*
 * Drives the app toolbar. Commands open the forecast, active alerts or settings screens, and on
 * Android one cached command routes a pressed item by its button type. Highlight state arrives
 * through ToolbarIconUpdateMessage, which flips the matching item in _buttons and republishes the
 * list as ToolbarButtons. ShowSettings closes the quick action menu and sends an analytics event
 * before opening settings with the current location's details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Toolbar opening weather, alerts and settings; the Android button list holds only weather and
    /// settings items.
    /// </summary>
    public class ToolbarViewModel : MvxViewModel
    {
        private readonly IMvxMessenger _mvxMessenger;
        /// <summary>
        /// Supplies the location id, name, gateway flag and type that ShowSettings passes on.
        /// </summary>
        private readonly ILocationSettings _locationSettings;
        private readonly MvxSubscriptionToken _toolbarButtonUpdateToken;

        //Android
        private List<HwToolbarItem> _buttons;
        /// <summary>
        /// Always holds a copy of _buttons, never the list itself.
        /// </summary>
        private HwToolbarItem[] _toolbarButtons;
        /// <summary>
        /// Created on the first read of ClickNavigateAndroid and reused after that.
        /// </summary>
        private MvxCommand<HwToolbarItem> _itemSelectedCommand;

        public ToolbarViewModel()
        {
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            _locationSettings = Mvx.Resolve<ILocationSettings>();

            // The token is kept in a field because the messenger holds subscriptions weakly by
            // default; dropping it would end the updates.
            _toolbarButtonUpdateToken = _mvxMessenger.Subscribe<ToolbarIconUpdateMessage>(UpdateButtonImage);
            
            //Android
            _buttons = new List<HwToolbarItem>
            {
                new HwToolbarItem
                {
                    // Captions are localised once, here in the constructor, and are not refreshed
                    // later.
                    Caption = "ToolbarWeatherLabel".Local(),
                    ButtonType = ToolbarButtonType.Weather,
                    Highlighted = false
                },
                new HwToolbarItem
                {
                    Caption = "ToolbarSettingsLabel".Local(),
                    ButtonType = ToolbarButtonType.Settings,
                    Highlighted = false
                }
            };
            // Bindings see a fresh array copy, so replacing ToolbarButtons is what makes the view
            // redraw.
            ToolbarButtons = _buttons.ToArray();
        }

        public HwToolbarItem[] ToolbarButtons
        {
            get { return _toolbarButtons; }
            set
            {
                _toolbarButtons = value;
                RaisePropertyChanged(() => ToolbarButtons);
            }
        }

        //Weather
        public IMvxCommand ClickNavigateWeatherView
        {
            // Each get builds a new command; it runs the same ShowWeather as the Android Weather
            // item.
            get { return new MvxCommand(() => ShowWeather()); }
        }

        private void StringChosen(StringPickerSelectionMadeMessage obj)
        {
            if (obj.Type == StringPickerType.ZoneSettings)
            {
            }
            else if (obj.Type == StringPickerType.FanSettings)
            {
            }
        }

        /// <summary>
        /// Only weather and settings buttons exist in the list; a message for any other button type
        /// leaves menuItem null and throws.
        /// </summary>
        private void UpdateButtonImage(ToolbarIconUpdateMessage obj)
        {
            var menuItem = _buttons.FirstOrDefault(x => x.ButtonType == obj.ButtonType);
            menuItem.Highlighted = obj.Active;
            // The item objects are shared between _buttons and every array handed out, so earlier
            // arrays also see the new Highlighted value.
            ToolbarButtons = _buttons.ToArray();
        }


        private void ShowWeather()
        {
            MvxTrace.Trace("ClickNavigateWeatherView");
            ShowViewModel<CurrentForecastViewModel>();
        }
        
        //Android
        public ICommand ClickNavigateAndroid
        {
            get 
            {
                // Cached so repeated bindings share one command instance.
                _itemSelectedCommand = _itemSelectedCommand ?? new MvxCommand<HwToolbarItem>(ActionToolBarPress);
                return _itemSelectedCommand; 
            }
        }

        private void ActionToolBarPress(HwToolbarItem obj)
        {
            // Expects a non-null item, because a null argument throws on this line. ActiveAlerts
            // is routed here even though no item of that type is in _buttons.
            switch (obj.ButtonType)
            {
                case ToolbarButtonType.Weather:
                    ShowWeather();
                    break;
                case ToolbarButtonType.ActiveAlerts:
                    ShowActiveAlerts();
                    break;
                case ToolbarButtonType.Settings:
                    ShowSettings();
                    break;
                default:
                    // Unknown types only trace; no navigation happens.
                    Mvx.Trace("The button pressed has not bee implemented in the ToolBarViewModel.cs please update the switch statement");
                    break;
            }
        }

        //Settings
        public void ShowSettings()
        {
            MvxTrace.Trace("ClickShowSettings");
            // Published before the analytics event and the navigation, so menu listeners hear
            // about it first.
            _mvxMessenger.Publish(new HideQuickActionMenuMessage(this, false));
            
            // Analytics event for the settings tap, sent with a value of 0 before the screen
            // opens.
            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackEventMessage(this,"Location","On click","LocationSettingClick", 0));
       
           
            
            // The location fields are read at tap time, so settings opens with whatever location
            // is current then.
            ShowViewModel<SettingsViewModel>(new SettingsViewModel.Parameters
            {
                LocationId = _locationSettings.CurrentLocationID,
                LocationName = _locationSettings.LocationName,
                HasGateway = _locationSettings.HasGateways,
                LocationType = _locationSettings.LocationType,
            });
        }

        public void ShowActiveAlerts()
        {
            // Opens the alerts overview with no parameters.
            ShowViewModel<ActiveAlertsOverviewViewModel>();
        }
    }
}
