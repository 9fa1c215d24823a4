/*
 * Lets the user pick a time zone from every TimeZoneId enum member and marks the current entry; on
 * Android it also publishes the choice through the messenger. Init and ClickCommand both call
 * SetCurrentSelection, which assigns CurrentTimeZone and then flags the entry whose Value matches.
 * On Android the CurrentTimeZone setter casts the numeric value straight back to a TimeZoneId.
 * Elsewhere it uses that number as a position in LocationTimeZoneList. Entries show the raw enum
 * name.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Provides a ViewModel for selecting a Time zone option
    /// </summary>
    public class SettingsSelectLocationTimeZoneViewModel : SettingsViewModelBase
    {
        /// <summary>
        /// Navigation parameters: CurrentTimeZoneId seeds the selection in Init.
        /// </summary>
        public class Parameters
        {
            public TimeZoneId CurrentTimeZoneId { get; set; }
        }

        public SettingsSelectLocationTimeZoneViewModel(IAnalyticsService analyticsService)
            : base(analyticsService)
        {
            Title = "LocationInformationTimeZoneHeader".Local().ToUpper();
            SectionHeader = Mvx.CanResolve<IIsAndroidService>() ? "GenericStatus".Local().ToUpper() : "GenericStatus".Local();

            // Setup Time Zone List
            IList<TimeZoneId> valueList = Enum.GetValues(typeof(TimeZoneId)).Cast<TimeZoneId>().ToList();
            LocationTimeZoneList = new List<SettingsLocationTimeZoneEntry>();
            foreach (var value in valueList)
            {          
                LocationTimeZoneList.Add(new SettingsLocationTimeZoneEntry(value));
            } //end for
            Mvx.Trace("Setup Time Zone Complete ");      
        }

        public void Init(Parameters parameters)
        {
            SetCurrentSelection(parameters.CurrentTimeZoneId);
        }

        private void SetCurrentSelection(TimeZoneId timezone)
        {
            CurrentTimeZone = timezone;

            foreach (var item in LocationTimeZoneList)
            {
                // Matching uses the argument, not the stored CurrentTimeZone. When a value is
                // repeated, every entry carrying it is flagged.
                item.IsCurrent = item.Value == timezone;
                if (item.IsCurrent) 
                { 
                    Mvx.Trace("Current Time Zone : " + item.Name); 
                }; // end if
            }
        }

        private List<SettingsLocationTimeZoneEntry> _locationTimeZoneList;
        public List<SettingsLocationTimeZoneEntry> LocationTimeZoneList
        {
            get
            {
                return _locationTimeZoneList;
            }
            set
            {
                _locationTimeZoneList = value;
                RaisePropertyChanged(() => LocationTimeZoneList);
            }
        }

        private int _tempTimeZone = 0;
        public int TempTimeZone
        {
            get { return _tempTimeZone; }
            set
            {
                _tempTimeZone = value;
                RaisePropertyChanged(() => TempTimeZone);
            }
        }

        private TimeZoneId _currentTimeZone;
        public TimeZoneId CurrentTimeZone
        {
            get
            {
                return _currentTimeZone;
            }
            set
            {
                // This assigns the field directly, so TempTimeZone's change notification is not
                // raised.
                _tempTimeZone = Convert.ToInt32(value);
                TimeZoneId iTimeZone;

                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    iTimeZone = (TimeZoneId)_tempTimeZone;
                    // Send the Time Zone
                    MvxMessenger.Publish(new SettingsLocationTimeZoneChangedMessage(this)
                    {
                        LocationTimeZone = iTimeZone
                    });
                }
                else
                {
                    // The number is taken as a list index, so a time zone numbered 5 selects the
                    // sixth entry. First throws InvalidOperationException if the number is
                    // negative or not below the list count.
                    iTimeZone = LocationTimeZoneList.Select((v, i) => new { Type = v, Index = i })                                      
                                      .First(x => x.Index == Convert.ToInt32(_tempTimeZone)).Type.Value;
                }

                _currentTimeZone = iTimeZone;
                RaisePropertyChanged(() => CurrentTimeZone);
            }
        }

        public IMvxCommand ClickCommand
        {
            get
            {
                // The command is built anew on every read. Its parameter is the tapped entry,
                // whose Value becomes the selection.
                return new MvxCommand<SettingsLocationTimeZoneEntry>(current =>
                {
                    Mvx.Trace("SettingsSelectLocationTimeZoneViewModel.ClickCommand - {0}", current.Value);
                    SetCurrentSelection(current.Value);
                });
            }
        }
    }

    public class SettingsLocationTimeZoneEntry : MvxViewModel
    {
        public SettingsLocationTimeZoneEntry(TimeZoneId value)
        {
            Value = value;
        }

        public TimeZoneId Value { get; set; }

        /// <summary>
        /// Name is the enum identifier itself, not localised text, and Description repeats it.
        /// </summary>
        public string Name { get { return Value.ToString(); } }

        public string Description { get { return Name; } }

        private bool _isCurrent;
        public bool IsCurrent
        {
            get
            {
                return _isCurrent;
            }
            set
            {
                _isCurrent = value;
                RaisePropertyChanged(() => IsCurrent);
            }
        }
    }
}
