/*
 * Loads a location's cached schedule and regroups it by weekday for display, also picking out
 * today's zones. The constructor subscribes to CloseModal on the main thread, and the handler
 * closes the view and drops that subscription. Init stores the location id and starts the load,
 * which is async void: it cannot be awaited, and the bound properties fill in later through change
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform.Platform;
using Jallavik.Localisation;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Messages;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.App.Core.ViewModels.Schedule
{
	using MvvmCross.Platform;
	using MvvmCross.Plugins.Messenger;
	using MvvmCross.Core.ViewModels;

	/// <summary>
	/// Schedule Location Overview view model
	/// </summary>
	public class ScheduleLocationOverviewViewModel : MvxViewModel
	{
		#region Fields
		private readonly IScheduleCacheService _scheduleCacheService;

		private readonly IMvxMessenger _mvxMvxMessenger;
		private MvxSubscriptionToken _closeToken;
		private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
		private string _locationId;
		private DayOfWeek _currentDayOfTheWeek;
		private List<DailySchedule> _dailySchedules;
		private List<ZoneDaySchedule> _todaysSchedule;
		#endregion
		#region Constructors and Destructors
		public ScheduleLocationOverviewViewModel(IScheduleCacheService scheduleCacheService)
		{
			_scheduleCacheService = scheduleCacheService;
			_mvxMvxMessenger = Mvx.Resolve<IMvxMessenger>();
			// Kept in a field so CloseView can pass it to Unsubscribe.
			_closeToken = _mvxMvxMessenger.SubscribeOnMainThread<CloseModal>(CloseView);
		}
		#endregion
		#region Properties
		public LanguageTextSource TextSource
		{
			get { return _textSource; }
		}
		public DayOfWeek CurrentDayOfTheWeek
		{
			get { return _currentDayOfTheWeek; }
			set
			{
				_currentDayOfTheWeek = value;
				RaisePropertyChanged(() => CurrentDayOfTheWeek);
			}
		}
		public List<DailySchedule> DailySchedules
		{
			get { return _dailySchedules; }
			set
			{
				_dailySchedules = value;
				RaisePropertyChanged(() => DailySchedules);
			}
		}
		public List<ZoneDaySchedule> TodaysSchedule
		{
			get { return _todaysSchedule; }
			set
			{
				_todaysSchedule = value;
				RaisePropertyChanged(() => TodaysSchedule);
			}
		}
		#endregion
		#region Public Methods and Operators
		public void Init(Parameters parameters)
		{
			_locationId = parameters.LocationId;
			GetScheduleInformation();
		}
		#endregion
		#region Methods
		private async void GetScheduleInformation()
		{
			var scheduleResponse = await _scheduleCacheService.GetScheduleByLocationId(_locationId, false);
			// A null response or any status other than Ok leaves all three properties unchanged.
			if (scheduleResponse == null)
			{
				return;
			}

			if (scheduleResponse.Status == ResponseStatus.Ok)
			{
				// This is UTC, so near midnight it can differ from the local day.
				CurrentDayOfTheWeek = DateTime.UtcNow.DayOfWeek;
				var dailySchedules = new List<DailySchedule>();
				// DayOfWeek values run from Sunday (0) to Saturday (6), so the loop always builds
				// seven days in that order.
				var daysOfTheWeek = Enum.GetValues(typeof (DayOfWeek));
				for (var i = 0; i < daysOfTheWeek.Length; i++)
				{
					MvxTrace.Trace("DayOfWeek {0} - ", (DayOfWeek) daysOfTheWeek.GetValue(i));
					DailySchedule dailySchedule = new DailySchedule();
					dailySchedule.Day = (DayOfWeek) daysOfTheWeek.GetValue(i);
					dailySchedule.Zones = new List<ZoneDaySchedule>();
					foreach (var schedules in scheduleResponse.Content.ZoneSchedules)
					{
						MvxTrace.Trace("ZoneName {0} - ", schedules.ZoneName);
						var daySchedules = schedules.DailySchedules
							.Where(x => x.DayOfWeek == (DayOfWeek) daysOfTheWeek.GetValue(i)).ToList();
						// Adds one entry per matching daily schedule, not one per zone, and each
						// entry's Schedule is the zone's whole matching list. A zone with two
						// Monday entries therefore appears twice, both carrying the same two
						// schedules, and a zone with none is skipped.
						dailySchedule.Zones.AddRange(daySchedules.Select(x => new ZoneDaySchedule
						{
								ZoneName = schedules.ZoneName, ZoneId = schedules.ZoneId, Schedule = daySchedules
						}).ToList());
					}
					dailySchedules.Add(dailySchedule);
				}
				DailySchedules = dailySchedules;
				if (dailySchedules.Any())
				{
					// With seven days always present, FirstOrDefault finds a match; it reads
					// DateTime.UtcNow again rather than using CurrentDayOfTheWeek.
					TodaysSchedule = dailySchedules.FirstOrDefault(x => x.Day == DateTime.UtcNow.DayOfWeek).Zones;
				}
			}
		}

		private void CloseView(CloseModal obj)
		{
			Close(this);
			// Later CloseModal messages no longer reach this instance.
			_mvxMvxMessenger.Unsubscribe<CloseModal>(_closeToken);
		}
		#endregion
		#region Nested Types
		public class Parameters
		{
			#region Public Properties
			public string LocationId { get; set; }
			#endregion
		}
		#endregion
	}
}
