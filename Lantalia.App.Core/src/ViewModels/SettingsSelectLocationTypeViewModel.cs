/*
 * Lets the user choose between a residential and a commercial building type and flags the current
 * one; on Android it also publishes the choice through the messenger. Init and ClickCommand both
 * go through SetCurrentTypeSelection, which assigns CurrentType and then flags the entries. On
 * Android the CurrentType setter casts the numeric value back to a TypeOfBuilding. Elsewhere it
 * reads that value as a position in LocationTypeList.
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
    /// Provides a ViewModel for selecting a type option
    /// </summary>
    public class SettingsSelectLocationTypeViewModel : SettingsViewModelBase
    {
        /// <summary>
        /// Navigation parameters: CurrentType seeds the selection in Init.
        /// </summary>
        public class Parameters
        {
            public TypeOfBuilding CurrentType { get; set; }
        }

        public SettingsSelectLocationTypeViewModel(IAnalyticsService analyticsService)
            : base(analyticsService)
        {
            Title = "LocationInformationTypeHeader".Local().ToUpper();
            SectionHeader = Mvx.CanResolve<IIsAndroidService>() ? "GenericStatus".Local().ToUpper() : "GenericStatus".Local();

            // Only these two types are offered. Their order fixes the positions that the
            // non-Android path reads: Residential at 0 and Commercial at 1.
            var locationTypeList = new List<SettingsLocationTypeEntry>();
            locationTypeList.Add(new SettingsLocationTypeEntry(TypeOfBuilding.Residential));
            locationTypeList.Add(new SettingsLocationTypeEntry(TypeOfBuilding.Commercial));
            LocationTypeList = locationTypeList;
        }

        public void Init(Parameters parameters)
        {
            SetCurrentTypeSelection(parameters.CurrentType);
        }

        private void SetCurrentTypeSelection(TypeOfBuilding type)
        {
            CurrentType = type;
            foreach (var item in LocationTypeList)
            {
                // Entries are compared with the argument rather than the stored CurrentType, and
                // no trace is written here.
                item.IsCurrent = item.Value == type;
            }
        }

        private List<SettingsLocationTypeEntry> _locationTypeList;
        public List<SettingsLocationTypeEntry> LocationTypeList
        {
            get
            {
                return _locationTypeList;
            }
            set
            {
                _locationTypeList = value;
                RaisePropertyChanged(() => LocationTypeList);
            }
        }

        private int _tempType = 0;
        public int TempType
        {
            get { return _tempType; }
            set
            {
                _tempType = value;
                RaisePropertyChanged(() => TempType);
            }
        }

        private TypeOfBuilding _currentType;

        public TypeOfBuilding CurrentType
        {
            get
            {
                return _currentType;
            }
            set
            {
                // This sets the field directly, so no TempType notification is raised.
                _tempType = Convert.ToInt32(value);
                TypeOfBuilding iType;

                // Android doesn't return the TypeOfBuilding value so populate
                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    iType = (TypeOfBuilding)_tempType;

                    // Send the Locaiton Type Message
                    MvxMessenger.Publish(new SettingsLocationTypeChangedMessage(this)
                    {
                        LocationType = iType
                    });
                }
                else
                {
                    // The type's number is used as the list index, so 1 gives the Commercial
                    // entry. Any number other than 0 or 1 makes First throw
                    // InvalidOperationException.
                    iType = LocationTypeList.Select((v, i) => new { Type = v, Index = i })
                                      .First(x => x.Index == Convert.ToInt32(_tempType)).Type.Value;
                }
                
                _currentType = iType;
                RaisePropertyChanged(() => CurrentType);
            }
        }

        public IMvxCommand ClickCommand
        {
            get
            {
                // A fresh command is created on each read, and its parameter is the tapped entry.
                return new MvxCommand<SettingsLocationTypeEntry>(currentType =>
                {
                    Mvx.Trace("SettingsSelectLocationTypeViewModel.ClickCommand - {0}", currentType.Value);
                    SetCurrentTypeSelection(currentType.Value);
                });
            }
        }
    }

    public class SettingsLocationTypeEntry : MvxViewModel
    {
        public SettingsLocationTypeEntry(TypeOfBuilding value)
        {
            Value = value;
        }

        public TypeOfBuilding Value { get; set; }

        /// <summary>
        /// Shows the enum identifier rather than a localised label, and Description repeats it.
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
