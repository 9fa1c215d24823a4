/*
 * Presents a paged set of zone detail pages built from rooms passed as JSON, keeping the current
 * page index and zone name in step and feeding analytics events. Init must run before anything
 * else is used: it builds one ZoneDetailViewModel per room, hands each one
 * GetLocationViewEventParameters for its own tracking, and fixes the starting page. A page change
 * sets CurrentIndex, which refreshes CurrentRoomName and, while the view is visible, tracks an
 * "Open Zone" event through a PropertyChanged handler. Location updates from the base class are
 * pushed to every page, and the schedule command opens a schedule only for a zone that has one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class ZoneDetailPagerViewModel : LocationBaseViewModel
    {
        private List<ZoneDetailViewModel> _roomStates;
        private int _numZones;
        private int _startIndex;
        private int _currentIndex;
        private string _currentRoomName;

        public ZoneDetailPagerViewModel(
            IBaseIoCContainer baseIoCContainer,
            IActiveAlertService activeAlertService,
            ILocationFacade locationFacade,
            IModalDisplay modalDisplay,
            IQuickActionService quickActionService,
            IDateUtils dateUtils)
            : base(baseIoCContainer, activeAlertService, locationFacade, modalDisplay, quickActionService, dateUtils)
        {
        }

        public void Init(Parameters parameters)
        {
            // SelectedRoomIndex must fall inside the deserialized list, or the RoomStates lookup
            // below throws; an empty room list fails the same way.
            List<RoomViewModelState> rooms = JsonConvert.DeserializeObject<List<RoomViewModelState>>(parameters.SerializedRooms);
            List<ZoneDetailViewModel> roomStates = new List<ZoneDetailViewModel>();
            foreach (var room in rooms)
            {
                var zoneDetailState = Mvx.IocConstruct<ZoneDetailViewModel>();
                zoneDetailState.Init(room);
                zoneDetailState.GetLocationViewEventParametersAction = GetLocationViewEventParameters;
                roomStates.Add(zoneDetailState);
            }
            RoomStates = roomStates;
            StartIndex = parameters.SelectedRoomIndex;
            // The field is written directly rather than through the CurrentIndex setter. For a
            // start index of 0, the setter would see no change from the default and leave
            // CurrentRoomName unset; going through the field also raises no page-change event for
            // the initial page.
            _currentIndex = StartIndex;
            CurrentRoomName = RoomStates[StartIndex].RoomName;
        }

        public class Parameters
        {
            public string SerializedRooms { get; set; }
            public int SelectedRoomIndex { get; set; }
        }

        /// <summary>
        /// Each read of this property builds a new command object.
        /// </summary>
        public ICommand Close => new MvxCommand(() =>
        {
            TrackLocationViewEvent("Back From Zones Pager");
            NavigationService.Close(this);
        });

        public IMvxCommand ShowScheduleDetail => new MvxCommand(() =>
        {
            TrackLocationViewEvent("Open Schedule");
            ShowScheduleDetailView();
        });

        public async void ShowScheduleDetailView()
        {
            // The page is taken from _currentIndex, so the schedule opened is the one for the zone
            // on screen at call time.
            var room = RoomStates[_currentIndex];
            if (await ScheduleCacheService.LocationHasSchedules(room.RoomId))
            {
                var parameters = new ScheduleZoneDetailViewModel.Parameters()
                {
                    ZoneId = room.RoomId,
                    ZoneName = room.RoomName,
                    IsHotWaterDevice = room.IsHotWaterCell,
                    MinHeatPoint = room.MinHeatPoint,
                    MaxHeatPoint = room.MaxHeatPoint
                };
                NavigationService.Navigate<ScheduleZoneDetailViewModel>(parameters);
            }
            else
            {
                LoggerHelper.Debug("Not showing schedule for zone with no schedule");
                await AlertService.ShowAsync(LocalStrings.ZoneScheduleNoDataError, LocalStrings.ZoneScheduleNoDataErrorMessage, LocalStrings.GenericOK);
            }
        }

        /// <summary>
        /// The handler is added on each visible notification and removed on each hidden one, so
        /// page changes made while hidden are not tracked. These notifications need to alternate to
        /// keep a single subscription.
        /// </summary>
        protected override void OnVisibilityChanged()
        {
            base.OnVisibilityChanged();

            if (IsVisible)
            {
                PropertyChanged += OnViewModelPropertyChanged;
            }
            else
            {
                PropertyChanged -= OnViewModelPropertyChanged;
            }
        }

        /// <summary>
        /// Every event carries the current zone name and zone count. The zone pages reach this same
        /// method through GetLocationViewEventParametersAction, so their events also describe the
        /// pager's current zone.
        /// </summary>
        protected override Dictionary<string, string> GetLocationViewEventParameters()
        {
            var parameters = new Dictionary<string, string>();

            parameters.Add("Location Type", LocationSettings?.LocationType.ToString() ?? "Unavailable");
            parameters.Add("Current Zone Name", CurrentRoomName ?? "Unavailable");
            parameters.Add("Zones Count", RoomStates.Count.ToString());
            parameters.Add("Quick Actions Count", QuickActions.Count.ToString());
            parameters.Add("Quick Actions Available", string.Join(", ", QuickActions.Select(q => q.QuickActionType.ToString())));
            parameters.Add("Current Location Quick Action Type", LocalQuickActionType.ToString());
            parameters.Add("Location Heating System Type", LocationHeatingSystemType.ToString());
            parameters.Add("View", "Location (Zones Pager)");
            parameters.Add("Language", Resources.TrackingParams.Shared.Values.Language);

            return parameters;
        }

        public List<ZoneDetailViewModel> RoomStates
        {
            get => _roomStates;
            set
            {
                _roomStates = value;
                // NumZones is refreshed on every assignment, so it always matches the list length;
                // assigning null throws here.
                NumZones = _roomStates.Count;
                RaisePropertyChanged(() => RoomStates);
            }
        }

        public int NumZones
        {
            get => _numZones;
            set => SetProperty(ref _numZones, value);
        }

        public int StartIndex
        {
            get => _startIndex;
            set => SetProperty(ref _startIndex, value);
        }

        public int CurrentIndex
        {
            get => _currentIndex;
            set
            {
                // Setting the same index again does nothing, so CurrentRoomName and the
                // page-change event follow only real page changes. The value must lie within 0 to
                // NumZones - 1 for the lookup below.
                if (value != _currentIndex)
                {
                    _currentIndex = value;
                    CurrentRoomName = RoomStates[_currentIndex].RoomName;
                    RaisePropertyChanged(() => CurrentIndex);
                }
            }
        }

        public string CurrentRoomName
        {
            get => _currentRoomName;
            set => SetProperty(ref _currentRoomName, value);
        }


        public string GenericBack => LocalStrings.GenericBack;
        public string LocationScheduleOpen => LocalStrings.LocationScheduleOpen;

        protected override void UpdateZoneInformation(LocationItemModel location)
        {
            // The whole location model goes to every page, so pages that are off screen stay
            // current too.
            foreach (ZoneDetailViewModel roomState in RoomStates)
            {
                roomState.UpdateZoneInfo(location);
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentIndex changes count as a zone being opened. Other property changes are
            // ignored, including the CurrentRoomName change raised alongside it.
            if (e.PropertyName == nameof(CurrentIndex))
            {
                TrackLocationViewEvent("Open Zone");
            }
        }
    }
}
