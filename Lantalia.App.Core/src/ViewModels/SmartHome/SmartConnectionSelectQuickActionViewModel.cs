/*
 * Backs the picker screen where the user chooses the quick action for one alarm state. Init takes
 * the title, the current choice and the state from the caller. It builds the entries with a none
 * entry first, which has no action, followed by one entry per configured system mode, and marks
 * the entry that matches the current choice. Tapping an entry runs ClickCommand, which records
 * analytics, sets CurrentQuickAction, moves the mark and closes the screen. Where
 * IIsAndroidService resolves, each set of CurrentQuickAction publishes a
 * SettingsSmartConnectionRuleChangedMessage that carries the state and the new choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels.SmartHome
{
    public class SmartConnectionSelectQuickActionViewModel : SettingsViewModelBase
    {
        /// <summary>
        /// Navigation arguments filled in by SmartConnectionViewModel.SelectQuickAction; a null
        /// SelectedQuickAction means none.
        /// </summary>
        public class Parameters
        {
            public string Title
            {
                get;
                set;
            }

            public QuickActionType? SelectedQuickAction
            {
                get;
                set;
            }

            public SystemStatus Status
            {
                get;
                set;
            }
        }

        private List<QuickActionTypeEntry> _quickActionList;
        private QuickActionType? _currentQuickAction;
        private SystemStatus _alarmSystemStatus;

        public SmartConnectionSelectQuickActionViewModel(IBaseIoCContainer baseIoCContainer,
            IRequestIdService requestIdService) :
            base(baseIoCContainer,
                requestIdService)
        {
            SectionHeader = Resources.LocalStrings.LocalStrings.SmartConnectionQuickActionIntro;
        }

        public void Init(Parameters parameters)
        {
            Title = parameters.Title;

            // Goes through the property setter, so where IIsAndroidService resolves, a change
            // message is already published here.
            CurrentQuickAction = parameters.SelectedQuickAction;

            AlarmSystemStatus = parameters.Status;

            // Without a modes configuration, QuickActionList is never assigned and stays null.
            if (LocationSettings.SystemModesConfiguration != null)
            {
                var quickActionList = new List<QuickActionTypeEntry>
                {
                    new QuickActionTypeEntry{Name=Resources.LocalStrings.LocalStrings.QuickActionNone}
                };
                for (int i = 0; i < LocationSettings.SystemModesConfiguration.Count(); i++)
                {
                    var quickMode = LocationSettings.SystemModesConfiguration[i].SystemMode;
                    quickActionList.Add(new QuickActionTypeEntry { Name = quickMode.GetQuickModeLocalisedName(), QuickAction = quickMode });
                }

                foreach (var QuickActionListIndex in quickActionList)
                {
                    // Nullable equality is used, so a null current choice marks the none entry,
                    // whose QuickAction was left null.
                    QuickActionListIndex.IsCurrent=QuickActionListIndex.QuickAction==CurrentQuickAction;
                }

                QuickActionList = quickActionList;
            }
        }

        public IMvxCommand ClickCommand
        {
            get
            {
                // A new command object is created each time the property is read.
                return new MvxCommand<QuickActionTypeEntry>(currentType =>
                {
                    TrackConnectedRulesConfigurationViewEvent("Select A Quick Action");
                    Logger.Trace("SmartConnectionSelectQuickActionViewModel.ClickCommand - " + currentType.Name);
                    // Sets CurrentQuickAction, and with it the message, and refreshes every
                    // entry's mark before the screen closes.
                    SetCurrentTypeSelection(currentType.QuickAction);
                    NavigationService.Close(this);
                });
            }
        }

        void SetCurrentTypeSelection(QuickActionType? type)
        {
            CurrentQuickAction = type;

            foreach (var vendorType in QuickActionList)
                vendorType.IsCurrent = vendorType.QuickAction == type;
        }

        public List<QuickActionTypeEntry> QuickActionList
        {
            get => _quickActionList;
            set => SetProperty(ref _quickActionList, value);
        }

        public QuickActionType? CurrentQuickAction
        {
            get => _currentQuickAction;
            set
            {
                // This is published before SetProperty, so it goes out even when the value has not
                // changed.
                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    MvxMessenger.Publish(new SettingsSmartConnectionRuleChangedMessage(this) { Status=AlarmSystemStatus, QuickAction=value });
                }

                SetProperty(ref _currentQuickAction, value);
            }
        }

        public SystemStatus AlarmSystemStatus
        {
            get => _alarmSystemStatus;
            set => SetProperty(ref _alarmSystemStatus, value);
        }

        void TrackConnectedRulesConfigurationViewEvent(string eventName)
        {
            var extraParams = GetConnectedRulesConfigurationViewEventParameters();
            AppAnalyticsService.TrackEvent(eventName, extraParams);
        }

        Dictionary<string, string> GetConnectedRulesConfigurationViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "Connected Rules Configuration View" },
                { "Language", Resources.TrackingParams.Shared.Values.Language }
            };
        }
    }
}
