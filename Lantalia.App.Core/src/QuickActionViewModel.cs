/*
 * Builds one quick heating mode entry. The constructor stores the type, then passes it through
 * DisplayValidQuickAction to decide whether Name and Description get localised, upper-cased text.
 * ItemPressed publishes the item's type on the messenger so a listener can act on the choice.
 * ShowQuickActionInfo opens an OK alert keyed by that same type. The type is the only state the
 * commands act on; Name is used only in the trace line.
 */
using System;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core
{

    /// <summary>
    /// One quick heating mode entry; its name and description come from localisation keys built
    /// from the enum name.
    /// </summary>
    public class QuickActionViewModel : MvxViewModel
    {
        private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
        private QuickActionType _quickActionType;

        public QuickActionViewModel(QuickActionType value)
        {
            // Going through the property raises change notification; the switch below reads the
            // parameter directly, not the property.
            QuickActionType = value;

            // Only the five listed modes get text; any other type leaves Name and Description null
            // and just traces.
            var typeName = DisplayValidQuickAction(value);
            // An empty string from DisplayValidQuickAction is the signal that the type has no
            // localisation entries.
            if (!string.IsNullOrEmpty(typeName))
            {
                // For Away the keys become "LocationAwayQuickMode" and
                // "LocationAwayQuickDescription".
                Name = string.Format("Location{0}QuickMode", typeName).Local().ToUpper();
                Description = string.Format("Location{0}QuickDescription", typeName).Local().ToUpper();
            }
            else {
                // The traced text is the key upper-cased, as in "LOCATION<TYPE>QUICKMODE", and is
                // only for diagnosis.
                Mvx.Trace("QuickActionType not in localisation file!!!... this may be deliberate : " + string.Format("Location{0}QuickMode", value.ToString()).ToUpper());
            }
            // ImageUrl always starts empty, and nothing in this class sets it afterwards.
            ImageUrl = "";
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// Active and ActiveTill are plain auto-properties that raise no change notification,
        /// unlike QuickActionType.
        /// </summary>
        public bool Active { get; set; }
        public int ActiveTill { get; set; }
        public LanguageTextSource TextSource { get { return _textSource; } }

        public QuickActionType QuickActionType
        {
            get { return _quickActionType; }
            set
            {
                _quickActionType = value;
                RaisePropertyChanged(()=>QuickActionType);
            }
        }
        
        /// <summary>
        /// Returns the enum name only for the five modes that have text keys, and string.Empty for
        /// any other type.
        /// </summary>
        private string DisplayValidQuickAction(QuickActionType value)
        {
            switch (value)
            {
                case QuickActionType.Economy:
                case QuickActionType.Away:
                case QuickActionType.DayOff:
                case QuickActionType.Custom:
                case QuickActionType.HeatingOff:
                    return value.ToString();
                default:
                    return string.Empty;
            }

        }

        public IMvxCommand ItemPressed
        {
            get
            {
                // A new command is built on every get, so each binding holds its own instance.
                return new MvxCommand(() =>
                {
                    MvxTrace.Trace("LocationMenuItem.ItemPressed - {0}", Name);
                    // The messenger is resolved when the command runs, not when it is created.
                    Mvx.Resolve<IMvxMessenger>().Publish(new QuickActionsMenuItemSelectedMessage(this, QuickActionType));
                });
            }
        }

        /// <summary>
        /// Uses the same key pattern as the constructor; other types show an "ERROR" title with an
        /// empty description.
        /// </summary>
        public IMvxCommand ShowQuickActionInfo
        {
            get
            {
                return new MvxCommand(() =>
                {
                    MvxTrace.Trace("Information.ItemPressed - {0}", QuickActionType);
                    var title = "";
                    // In the default case the description stays empty.
                    var description = "";
                    switch (QuickActionType)
                    {
                        case QuickActionType.Economy:
                            title = "LocationEconomyQuickMode";
                            description = "LocationEconomyQuickDescription";
                            break;
                        case QuickActionType.Away:
                            title = "LocationAwayQuickMode";
                            description = "LocationAwayQuickDescription";
                            break;
                        case QuickActionType.DayOff:
                            title = "LocationDayOffQuickMode";
                            description = "LocationDayOffQuickDescription";
                            break;
                        case QuickActionType.Custom:
                            title = "LocationCustomQuickMode";
                            description = "LocationCustomQuickDescription";
                            break;
                        case QuickActionType.HeatingOff:
                            title = "LocationHeatingOffQuickMode";
                            description = "LocationHeatingOffQuickDescription";
                            break;
                        default:
                            title = "ERROR";
                            break;
                    }

                    // Title and description are passed as keys in every listed case; the default
                    // case passes the literal "ERROR" instead.
                    Mvx.Resolve<IAlert>().ShowAlert(title, description, AlertPopupType.OK);
                });
            }
        }
    }
}
