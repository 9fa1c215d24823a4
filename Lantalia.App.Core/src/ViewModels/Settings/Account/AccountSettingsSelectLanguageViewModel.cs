/*
 * View model for picking the account language from a list. The constructor builds one entry per
 * supported UserLanguage through the IoC container and sorts the entries by localised name. Init
 * then marks the entry passed in Parameters as current. Tapping an entry records an analytics
 * event, moves the current mark to that entry and closes the view. When the Android service can be
 * resolved, each change of CurrentLanguage is also published as a SettingsLanguageChangedMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources;
using Lantalia.App.Core.Resources.LocalStrings;
using static Lantalia.App.Core.Resources.TrackingParams.Shared;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels.Settings.Account
{
    public class AccountSettingsSelectLanguageViewModel : SettingsViewModelBase
    {
        public AccountSettingsSelectLanguageViewModel(IBaseIoCContainer baseIoCContainer, IRequestIdService requestIdService)
            : base(baseIoCContainer, requestIdService)
        {
            Title = LocalStrings.AddressDetailsUserLanguageRequired.ToUpper();
            // The header is upper-cased only when IIsAndroidService can be resolved; otherwise the
            // string is used as it is.
            SectionHeader = Mvx.CanResolve<IIsAndroidService>() ? LocalStrings.GenericStatus.ToUpper() : LocalStrings.GenericStatus;

            var supportedLanguages = EnumHelper.GetEnumDisplayStingLanguages(typeof(UserLanguage), true).Cast<UserLanguage>().ToList();

            LanguageList = new List<SettingsLanguageEntry>();
            foreach (var lang in supportedLanguages)
            {
                // Each entry is built by the container so its constructor receives the IoC
                // container it needs.
                var item = Mvx.IocConstruct<SettingsLanguageEntry>();
                item.Value = lang;
                LanguageList.Add(item);
            }

            // Sorting has to follow the loop, because Name is derived from Value and is only
            // meaningful once Value has been set.
            LanguageList = LanguageList.OrderBy(x => x.Name).ToList();

            Logger.Trace("Setup Language list Complete ");
        }

        public class Parameters
        {
            public UserLanguage Language { get; set; }
        }

        public void Init(Parameters parameters)
        {
            SetCurrentSelection(parameters.Language);
        }

        /// <summary>
        /// CurrentLanguage is set first, which may publish the change message, and then every
        /// entry's flag is reset. If no entry holds that value, no entry ends up marked current.
        /// </summary>
        private void SetCurrentSelection(UserLanguage item)
        {
            CurrentLanguage = item;
            foreach (var l in LanguageList)
            {
                l.IsCurrent = (l.Value == item);

                if (l.IsCurrent)
                    Logger.Trace("Current Language : " + l.Name);
            }
        }

        private List<SettingsLanguageEntry> _languageList;

        /// <summary>
        /// The getter builds a new command on each read. The selection is applied before the close
        /// so that the message and the flags are updated while the view is still open.
        /// </summary>
        public IMvxCommand ClickCommand => new MvxCommand<SettingsLanguageEntry>(currentType =>
        {
            TrackLanguageSelectionViewEvent("Select Language");
            SetCurrentSelection(currentType.Value);
            NavigationService.Close(this);
        });

        public List<SettingsLanguageEntry> LanguageList
        {
            get => _languageList;
            set
            {
                _languageList = value;
                RaisePropertyChanged(() => LanguageList);
            }
        }

        private UserLanguage _currentLanguage;

        public UserLanguage CurrentLanguage
        {
            get => _currentLanguage;
            set
            {
                // The message is sent before the field is stored, so it goes out even when the
                // value does not change, including the first call from Init.
                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    MvxMessenger.Publish(new SettingsLanguageChangedMessage(this)
                    {
                        Language = value
                    });
                }

                _currentLanguage = value;
                RaisePropertyChanged(() => CurrentLanguage);
            }
        }

        private void TrackLanguageSelectionViewEvent(string eventName)
        {
            var data = GetLanguageSelectionViewEventParameters();

            AppAnalyticsService.TrackEvent(eventName, data);
        }

        private Dictionary<string, string> GetLanguageSelectionViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "Language Selection View" },
                { "Language", Values.Language }
            };
        }
    }
}
