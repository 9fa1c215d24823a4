/*
 * Defines messenger payloads for the quick actions menu and its set views: the menu item selected,
 * blocker and activity view removal, until-time and duration changes, and the active quick action
 * state. Each derives from MvxMessage and takes its data, if any, through the constructor into
 * public settable properties. Only QuickActionsSetUntilTimeChangedMessage does work of its own: it
 * keeps a display string and a DateTime consistent from either input.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Messages
{
	public class QuickActionsMenuItemSelectedMessage : MvxMessage
	{
		/// <summary>
		/// Callers that omit menuPosition get 0.
		/// </summary>
		public QuickActionsMenuItemSelectedMessage (object sender, QuickActionType systemModeType, int menuPosition = 0) 
			: base (sender)
		{
			SystemModeType = systemModeType;
			MenuPosition = menuPosition;
		}

		public QuickActionType SystemModeType { get; set; }
		public int MenuPosition { get; set; }
	}

	public class RemoveQuickActionsBlockerViewMessage : MvxMessage
	{
		/// <summary>
		/// Fade and Animated are independent flags, so receivers can handle any of the four
		/// combinations.
		/// </summary>
		public RemoveQuickActionsBlockerViewMessage(object sender, bool fade, bool animated) : base(sender)
		{
			Fade = fade;
			Animated = animated;
		}

		public bool Fade {get; set;}

		public bool Animated { get; set; }
	}

	public class ShowActivityViewMessage : MvxMessage
	{
		public ShowActivityViewMessage(object sender, Enums.LocationActivityType activityType) : base(sender)
		{
			ActivityType = activityType;
		}

		public Enums.LocationActivityType ActivityType { get; set; }
	}

	public class RemoveShowActivityViewMessage : MvxMessage
	{
		public RemoveShowActivityViewMessage (object sender) 
			: base (sender)
		{
		}
	}

	public class QuickActionsSetUntilTimeChangedMessage : MvxMessage
	{
		/// <summary>
		/// UntilText always keeps the raw string. UntilDate is set only when DateTime.TryParse,
		/// using the current culture, accepts the text. On failure UntilDate stays at
		/// default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public QuickActionsSetUntilTimeChangedMessage(object sender, string untilText) : base(sender)
		{
			UntilText = untilText;

			System.DateTime tempDate;
			if (System.DateTime.TryParse(untilText, out tempDate))
			{
				UntilDate = tempDate;
			}
		}

		/// <summary>
		/// Builds the display text from the date in "dd MMM" form, for example 5 March becomes "05
		/// Mar" in an English culture. The year and time are dropped from UntilText but kept in
		/// UntilDate.
		/// </summary>
		public QuickActionsSetUntilTimeChangedMessage(object sender, System.DateTime untilDate)
			: base(sender)
		{
			UntilDate = untilDate;
			UntilText = untilDate.ToString("dd MMM");
		}

		public string UntilText {get; set;}
		public System.DateTime UntilDate { get; set; }
	}

	public class QuickActionsSetDurationTimeChangedMessage : MvxMessage
	{
		public QuickActionsSetDurationTimeChangedMessage(object sender, int numHours) : base(sender)
		{
			NumHours = numHours;
		}

		public int NumHours { get; set; }
	}

	public class QuickActionsChangedMessage : MvxMessage
	{
		/// <summary>
		/// SystemModeSetUntil is passed through as a string, unparsed, unlike the until-time
		/// message above.
		/// </summary>
		public QuickActionsChangedMessage(object sender, QuickActionType activeQuickActionType, bool systemModeIsActive, string systemModeSetUntil) : base(sender)
		{
			ActiveQuickActionType = activeQuickActionType;
			SystemModeIsActive = systemModeIsActive;
			SystemModeSetUntil = systemModeSetUntil;
		}

		public QuickActionType ActiveQuickActionType { get; set; }

		public bool SystemModeIsActive { get; set; }

		public string SystemModeSetUntil { get; set; }
	}

	public class KillTimerMessage : MvxMessage
	{
		public KillTimerMessage (object sender) 
			: base (sender)
		{
		}
	}

	public class AddQuickActionsSetViewMessage : MvxMessage
	{
		public AddQuickActionsSetViewMessage(object sender, QuickActionType activeQuickActionType) : base(sender)
		{
			ActiveQuickActionType = activeQuickActionType;
		}

		public QuickActionType ActiveQuickActionType { get; set; }
	}

	public class RemoveQuickActionsSetViewMessage : MvxMessage
	{

		public RemoveQuickActionsSetViewMessage (object sender) 
			: base (sender)
		{
		}
	}

	public class UpdateDropDownArrowMessage : MvxMessage
	{
		public UpdateDropDownArrowMessage (object sender) 
			: base (sender)
		{
		}
	}
}
