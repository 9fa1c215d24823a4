/*
 * Lets the user pick a country from every Country enum member and marks the current entry; on
 * Android it also publishes the chosen country through the messenger. Init and ClickCommand both
 * go through SetCurrentSelection, which assigns CurrentCountry and then flags the matching entry.
 * The CurrentCountry setter treats the numeric value differently per platform. On Android it is
 * cast back to a Country; elsewhere it is used as a position in LocationCountryList. Each entry
 * wraps one Country and exposes its display text.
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
    /// Provides a ViewModel for selecting a country option
    /// </summary>
    public class SettingsSelectLocationCountryViewModel : SettingsViewModelBase
    {
        /// <summary>
        /// Navigation parameters: CurrentCountryId seeds the selection in Init.
        /// </summary>
        public class Parameters
        {
            public Country CurrentCountryId { get; set; }
        }

        public SettingsSelectLocationCountryViewModel(IAnalyticsService analyticsService)
            : base(analyticsService)
        {
            Title = "AddressDetailsCountryRequired".Local().ToUpper();
            SectionHeader = Mvx.CanResolve<IIsAndroidService>() ? "GenericStatus".Local().ToUpper() : "GenericStatus".Local();

            // Setup Country List
            IList<Country> valueList = Enum.GetValues(typeof(Country)).Cast<Country>().Distinct().ToList();
            LocationCountryList = new List<SettingsLocationCountryEntry>();

            foreach (var value in valueList)
            {   
                 LocationCountryList.Add(new SettingsLocationCountryEntry(value));               
            } //end for
            Mvx.Trace("Setup Country list Complete ");      
        }

        public void Init(Parameters parameters)
        {
            SetCurrentSelection(parameters.CurrentCountryId);
        }

        private void SetCurrentSelection(Country item)
        {
            // On the non-Android path the setter can store a different country than item, but the
            // flags below are set from item itself.
            CurrentCountry = item;

            foreach (var loc in LocationCountryList)
            {
                loc.IsCurrent = loc.Value == item;
                if (loc.IsCurrent) 
                { 
                    Mvx.Trace("Current Time Zone : " + loc.Name); 
                }; // end if
            }
        }

        private List<SettingsLocationCountryEntry> _locationCountryList;
        public List<SettingsLocationCountryEntry> LocationCountryList
        {
            get
            {
                return _locationCountryList;
            }
            set
            {
                _locationCountryList = value;
                RaisePropertyChanged(() => LocationCountryList);
            }
        }

        private int _tempCountry = 0;
        public int TempCountry
        {
            get { return _tempCountry; }
            set
            {
                _tempCountry = value;
                RaisePropertyChanged(() => TempCountry);
            }
        }

        private Country _currentCountry;
        public Country CurrentCountry
        {
            get
            {
                return _currentCountry;
            }
            set
            {
                // This writes the field directly, so no TempCountry change notification is raised
                // here.
                _tempCountry = Convert.ToInt32(value);
                Country iCountry;

                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    iCountry = (Country)_tempCountry;

                    // Send the Country
                    MvxMessenger.Publish(new SettingsLocationCountryChangedMessage(this)
                    {
                        LocationCountry = iCountry
                    });
                }
                else
                {
                    // The numeric value is read as a list position, so a country numbered 2 picks
                    // the third entry. The stored country therefore equals the argument only where
                    // positions and numbers line up. First throws InvalidOperationException when
                    // no entry sits at that position.
                    iCountry = LocationCountryList.Select((v, i) => new { Type = v, Index = i })                    
                                      .First(x => x.Index == Convert.ToInt32(_tempCountry)).Type.Value;
                }

                _currentCountry = iCountry;
                RaisePropertyChanged(() => CurrentCountry);
            }
        }

        public IMvxCommand ClickCommand
        {
            get
            {
                // A new command is created on each read, and it expects the tapped entry as its
                // parameter.
                return new MvxCommand<SettingsLocationCountryEntry>(current =>
                {
                    Mvx.Trace("SettingsSelectLocationCountryViewModel.ClickCommand - {0}", current.Value);
                    SetCurrentSelection(current.Value);
                });
            }
        }
    }

    /// <summary>
    /// One selectable country row. Name and Description both give the display text from
    /// GetEnumDisplay.
    /// </summary>
    public class SettingsLocationCountryEntry : MvxViewModel
    {
        public SettingsLocationCountryEntry(Country value)
        {
            Value = value;
        }

        public Country Value { get; set; }

        public string Name { get { return Value.GetEnumDisplay(); } }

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
