/*
 * Backs a screen where the user toggles days of the week for a schedule identified by zone and
 * hot-water flag. Init copies the navigation parameters into bindable properties and then calls
 * the virtual SetupButtonData, where subclasses fill ButtonData. Taps go through ButtonClicked to
 * DayButtonClicked, which updates selection state and counts. SaveClicked runs the virtual DoSave,
 * and subclasses can report the result through SaveSucceeded or SaveFailed, which hide the HUD,
 * publish analytics and then either reload and close or show an alert.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Jallavik.Localisation;

using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels.Schedule
{
	public class ScheduleSelectableDayBaseViewModel : MvxViewModel
	{
		protected readonly IScheduleCacheService ScheduleCacheService;
		protected readonly IMvxMessenger MvxMessenger;
		protected readonly IAlert Alert;
		protected readonly IToast Toast;

		private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");

		private string _instructionText;
		private string _saveButtonText;

		private DayOfWeek _dayOfWeek;
		private bool _isHotWaterDevice;
		private string _zoneId;

		private List<SelectableButtonModel> _buttonData;

		private int _numSelected;

		private bool _isHudDisplayed;
		private bool _hasSelectedListItems;

		/// <summary>
		/// DayOfWeek is an int cast straight to System.DayOfWeek in Init, so 0 means Sunday and 1
		/// means Monday.
		/// </summary>
		public class Parameters
		{
			public int DayOfWeek { get; set; }
			public bool IsHotWaterDevice { get; set; }
			public string ZoneId { get; set; }
		}

		public ScheduleSelectableDayBaseViewModel(IScheduleCacheService scheduleCacheService)
		{
			ScheduleCacheService = scheduleCacheService;
			MvxMessenger = Mvx.Resolve<IMvxMessenger>();
			Alert = Mvx.Resolve<IAlert>();
			Toast = Mvx.Resolve<IToast>();
		}

		public LanguageTextSource TextSource
		{
			get { return _textSource; }
		}

		/// <summary>
		/// Days and LocalisedDays are parallel arrays ordered Monday to Sunday, so index 0 is
		/// Monday in both, unlike System.DayOfWeek numbering where Sunday is 0.
		/// </summary>
		protected DayOfWeek[] Days = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
		/// <summary>
		/// The strings are resolved once, when the instance is built.
		/// </summary>
		protected readonly string[] LocalisedDays = 
		{ 
			"DayOfWeekMonday".Local(), 
			"DayOfWeekTuesday".Local(),
			"DayOfWeekWednesday".Local(), 
			"DayOfWeekThursday".Local(),
			"DayOfWeekFriday".Local(), 
			"DayOfWeekSaturday".Local(),
			"DayOfWeekSunday".Local()
		};

		/// <summary>
		/// The properties are assigned before SetupButtonData so that overrides can read DayOfWeek,
		/// ZoneId and IsHotWaterDevice.
		/// </summary>
		public void Init(Parameters parameters)
		{
			DayOfWeek = (DayOfWeek)parameters.DayOfWeek;
			ZoneId = parameters.ZoneId;
			IsHotWaterDevice = parameters.IsHotWaterDevice;

			SetupButtonData();
		}

		protected virtual void SetupButtonData()
		{
			// to be overridden by child classes
		}

		public string InstructionText
		{
			get { return _instructionText; }
			set {
				_instructionText = value;
				RaisePropertyChanged(() => InstructionText);
			}
		}

		public string SaveButtonText
		{
			get { return _saveButtonText; }
			set {
				_saveButtonText = value;
				RaisePropertyChanged(() => SaveButtonText);
			}
		}

		public DayOfWeek DayOfWeek
		{
			get { return _dayOfWeek; }
			set {
				_dayOfWeek = value;
				RaisePropertyChanged(() => DayOfWeek);
			}
		}

		public bool IsHotWaterDevice
		{
			get { return _isHotWaterDevice; }
			set {
				_isHotWaterDevice = value;
				RaisePropertyChanged(() => IsHotWaterDevice);
			}
		}

		public string ZoneId
		{
			get { return _zoneId; }
			set {
				_zoneId = value;
				RaisePropertyChanged(() => ZoneId);
			}
		}

		public List<SelectableButtonModel> ButtonData
		{
			get { return _buttonData; }
			set
			{
				_buttonData = value;
				RaisePropertyChanged(() => ButtonData);
			}
		}

		public int NumSelected
		{
			get { return _numSelected; }
			set
			{
				_numSelected = value;
				RaisePropertyChanged(() => NumSelected);
			}
		}

		/// <summary>
		/// Every set publishes a DisplayHudMessage, even when the value is unchanged.
		/// </summary>
		public bool IsHudDisplayed
		{
			get { return _isHudDisplayed; }
			set
			{
				_isHudDisplayed = value;
				RaisePropertyChanged(() => IsHudDisplayed);
				MvxMessenger.Publish(new DisplayHudMessage(this, _isHudDisplayed));
			}
		}

		public bool HasSelectedListItems
		{
			get { return _hasSelectedListItems; }
			set
			{
				_hasSelectedListItems = value;
				RaisePropertyChanged(() => HasSelectedListItems);
			}
		}

		public MvxCommand CloseView 
		{
			// Each read creates a new command instance.
			get { return new MvxCommand(() => Close(this)); }
		}

		public IMvxCommand ButtonClicked 
		{
			get { return new MvxCommand<SelectableButtonModel>(x => { 
					if(x != null && !x.IsDisabled) {
						// X is only what user has clicked, so need to refetch the item from the list
						var selectedItem = ButtonData.FirstOrDefault(item => item.Caption == x.Caption);
						if(selectedItem != null)
						{
							// The index of the matched item is the tag used by DayButtonClicked.
							// If two buttons share a caption, the first one always wins.
							var tag = ButtonData.IndexOf(selectedItem);
							DayButtonClicked(tag);
						}
					}
				});
			}
		}

		public MvxCommand SaveClicked 
		{
			get { return new MvxCommand(DoSave); }
		}

		protected virtual void DoSave()
		{
			// to be overridden by child classes
		}

		public void Close()
		{
			Close(this);
		}

		/// <summary>
		/// Requires ButtonData to be non-null and tag to be a valid index. For example, with three
		/// days selected, toggling one of them off leaves NumSelected at 2 and HasSelectedListItems
		/// true.
		/// </summary>
		public void DayButtonClicked(int tag)
		{
			var buttonData = _buttonData.ToList();
			buttonData[tag].IsSelected = !buttonData[tag].IsSelected;
			buttonData[tag].RaisePropertyChanged("IsSelected");

			var selectedListItems = buttonData.Where(x => x.IsSelected).ToList();
			// Writing the backing field directly means no NumSelected change notification is
			// raised here.
			_numSelected = selectedListItems.Count;

			// Assigning the new list instance raises ButtonData changed. The items themselves are
			// the same objects as before.
			ButtonData = buttonData;

			HasSelectedListItems = selectedListItems.Any();
		}

		/// <summary>
		/// Steps run in this order: hide the HUD, log analytics, ask for a schedule reload, show
		/// the localised toast, then close. action is embedded in the event names, so "Copy" gives
		/// "Copy Schedule Succeeded Locally".
		/// </summary>
		protected void SaveSucceeded(string action, string toastMsg)
		{
			IsHudDisplayed = false;

			MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", action + " Schedule Succeeded Locally", "ZoneScheduleManagement " + action, 0));
			// NumSelected is sent as the event value, so it reflects the selection count from the
			// last tap.
			MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", action + " DaysScheduled", "Number of days " + action, NumSelected));

			MvxMessenger.Publish(new ReloadScheduleMessage(this, true));
			Toast.ShowSuccessToast(toastMsg.Local());
			Close(this);
		}

		/// <summary>
		/// The view stays open after a failure. Unlike toastMsg in SaveSucceeded, alertTitle and
		/// alertMsg are shown without being passed through Local().
		/// </summary>
		protected void SaveFailed(string action, string alertTitle, string alertMsg)
		{
			IsHudDisplayed = false;

			Alert.ShowAlert(alertTitle, alertMsg, AlertPopupType.OK);			
			MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", action + " Schedule Failed Locally", "ZoneScheduleManagement " + action, 0));
			MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", action + " Day Scheduled", "Number of days " + action, NumSelected));
		}
	}
}
