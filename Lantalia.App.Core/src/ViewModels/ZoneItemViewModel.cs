/*
 * List-item view model for a zone, holding a display caption and a location id that both raise
 * change notifications. The caption setter shortens long values to fit.
 */
using System;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
    public class ZoneItemViewModel : MvxViewModel
    {
        #region Fields
        private string _caption;
        #endregion
        #region Constructor

        public ZoneItemViewModel(SettingsZoneListViewModel parent)
        {
        }

        #endregion
        public string Caption { get { return _caption; }
                set {
                    // Captions of 22 characters or fewer are kept whole. "Upstairs Bathroom
                    // Heating" has 25 characters, so it is cut to its first 17, "Upstairs
                    // Bathroom", and becomes "Upstairs Bathroom...". One trailing space is dropped
                    // before the dots, so results are at most 20 characters. A null value throws.
                    if (value.Length > 22)
                    {
                        value = value.Substring(0, 17);
                        if (value.EndsWith(" "))
                        {
                            value = value.Substring(0, value.Length - 1);
                        }
                        value = value + "...";
                    }
                    _caption = value;
                    RaisePropertyChanged(()=>Caption);
                }
        }
        private int _locationId;
        public int LocationId
        {
            get { return _locationId; }
            set {_locationId = value;
                RaisePropertyChanged(()=>LocationId);}
        }

        public MyCommand ShowSelectedMenuItem
        {
            get {
                return new MyCommand(() =>
                {
                    
                });
            }
        }
    }
}
