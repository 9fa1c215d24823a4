/*
 * Defines MvvmCross messenger payloads for the alert, zone and location settings screens. Each
 * class derives from MvxMessage, so the messenger delivers it to subscribers of its type along
 * with the sender handed to the base constructor. Some classes take their data as constructor
 * arguments. Others accept only the sender and expect their public properties to be assigned after
 * construction. Subscribers read whatever properties their type exposes.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Messages
{
	public class SettingsChangedMessage : MvxMessage
	{
		public SettingsChangedMessage (object sender) 
			: base (sender)
		{
		}

		public string Name { get; set; }
	}

	public class SettingsAlertNotificationSettingChangedMessage: MvxMessage
	{
		/// <summary>
		/// Carries the chosen duration together with the notification type it applies to, so one
		/// message type can serve every notification setting.
		/// </summary>
		public int SetDuration { get; set; }

		public SettingsNotificationsRequestType NotificationType { get; set; }

		public SettingsAlertNotificationSettingChangedMessage(object sender)
			:base(sender)
		{
		}
	}

	public class SettingsAlertTimeSendChangedMessage : MvxMessage
	{
		public int SetDuration { get; set; }

		public SettingsNotificationsRequestType NotificationType { get; set; }

		public SettingsAlertTimeSendChangedMessage(object sender)
			: base(sender)
		{
		}
	}

	public class CloseViewMessage : MvxMessage
	{
		public bool ShouldCloseView{get;set;}
		
		/// <summary>
		/// ShouldCloseView defaults to false here, unlike CloseModal, where the same flag defaults
		/// to true.
		/// </summary>
		public CloseViewMessage (object sender, bool shouldCloseView = false)
			: base (sender)
		{
			ShouldCloseView = shouldCloseView;
		}
	}

	public class UpdateTextFromAlertMessage : MvxMessage
	{
		/// <summary>
		/// The old value and index default to empty strings, so callers that pass only the new text
		/// still send non-null values.
		/// </summary>
		public UpdateTextFromAlertMessage (object sender, string newTextValue, string oldTextValue = "", string index = "")
			: base (sender)
		{
			NewTextValue = newTextValue;
			OldTextValue = oldTextValue;
			Index = index;
		}

		public string Index { get; set; }

		public string OldTextValue { get; set; }

		public string NewTextValue { get; set; }
	}

	public class SettingsZonesAlertMessage : MvxMessage
	{

		public SettingsZonesAlertMessage (object sender) 
			: base (sender)
		{
		}
	}

	public class ReloadAlertSettingsMessage : MvxMessage
	{
		public bool FullSettingsAvailable { get; set; }

		/// <summary>
		/// The flag is required, so every reload states explicitly whether full settings are
		/// available.
		/// </summary>
		public ReloadAlertSettingsMessage(object sender, bool fullSettingsAvailable)
		: base(sender)
		{
			FullSettingsAvailable = fullSettingsAvailable;
		}
	}

	public class ReloadZoneSettingsMessage : MvxMessage
	{
		public bool FullSettingsAvailable { get; set; }

		public ReloadZoneSettingsMessage(object sender, bool fullSettingsAvailable)
		: base(sender)
		{
			FullSettingsAvailable = fullSettingsAvailable;
		}
	}

	/// <summary>
	/// used to update the location type model from settings
	/// </summary>
	public class SettingsLocationTypeChangedMessage : MvxMessage
	{
		public TypeOfBuilding LocationType { get; set; }

		/// <summary>
		/// The constructor takes only the sender, so LocationType has to be assigned after
		/// construction, by an object initializer or the setter.
		/// </summary>
		public SettingsLocationTypeChangedMessage(object sender)
			:base(sender)
		{
			MvvmCross.Platform.Mvx.Trace("Location type = " + LocationType.ToString());
		}
	}

	/// <summary>
	/// Used to update the location time zone model in settings
	/// </summary>
	public class SettingsLocationTimeZoneChangedMessage : MvxMessage
	{
		public TimeZoneId LocationTimeZone { get; set; }

		/// <summary>
		/// As with the other location messages, LocationTimeZone is assigned after construction.
		/// </summary>
		public SettingsLocationTimeZoneChangedMessage(object sender)
			: base(sender)
		{
			MvvmCross.Platform.Mvx.Trace("Location time zone  = " + LocationTimeZone.ToString());
		}
	}

	/// <summary>
	/// Used te update the location country in settings
	/// </summary>
	public class SettingsLocationCountryChangedMessage : MvxMessage
	{
		public Country LocationCountry { get; set; }

		/// <summary>
		/// LocationCountry is likewise assigned after construction rather than passed in.
		/// </summary>
		public SettingsLocationCountryChangedMessage(object sender)
			: base(sender)
		{
			MvvmCross.Platform.Mvx.Trace("Location time zone  = " + LocationCountry.ToString());
		}
	}

	public class UpdateZoneOtaMessage : MvxMessage
	{
		public QuickActionType QuickActionType { get; set; }

		/// <summary>
		/// The quick action type is fixed at creation but stays settable through the public
		/// property.
		/// </summary>
		public UpdateZoneOtaMessage (object sender, QuickActionType quickActionType) 
			: base (sender)
		{
			QuickActionType = quickActionType;
		}
	}
}
