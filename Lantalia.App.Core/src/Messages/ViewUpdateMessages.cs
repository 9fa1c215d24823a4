/*
 * Groups seventeen messenger message types as nested classes of an otherwise empty outer class, so
 * code names them through it, e.g. ViewUpdateMessages.HideSidePanelMessage. Most carry nothing
 * beyond the sender. Five add data, and most of it is set in the constructor. The exceptions are
 * LocationEntrySelectedMessage's LocationId and UpdateLeftMenuCurrentItemMessage's LocationType,
 * which publishers must assign after construction.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Messages
{
	public class ViewUpdateMessages
	{
		public class HideSidePanelMessage : MvxMessage
		{
			public HideSidePanelMessage (object sender) 
				: base (sender)
			{
			}
		}

		public class HideQuickActionDropdownMenuMessage : MvxMessage
		{
			public HideQuickActionDropdownMenuMessage (object sender)
				: base (sender)
			{
			}
		}

		public class SidePanelIconPressedMessage : MvxMessage
		{
			public SidePanelIconPressedMessage (object sender) 
				: base (sender)
			{
			}
		}

		public class ActionBarPressedMessage : MvxMessage
		{
			public ActionBarPressedMessage(object sender)
				: base (sender)
			{
			}
		}

		public class ViewNavigationMessage : MvxMessage
		{
			public ViewNavigationMessage(object sender)
				: base(sender)
			{
			}
		}

		public class LocationEntrySelectedMessage : MvxMessage
		{
			/// <summary>
			/// LocationId is a string here, while other location ids in these messages are ints.
			/// </summary>
			public LocationEntrySelectedMessage(object sender)
				: base(sender)
			{
			}
			/// <summary>
			/// No constructor parameter sets this, so it stays null until the publisher assigns it,
			/// and a subscriber may receive null.
			/// </summary>
			public string LocationId { get; set; }
		}

		public class LocationsUpdateMessage : MvxMessage
		{
			public LocationsUpdateMessage(object sender)
				: base(sender)
			{
			}
		}

		public class ZonesUpdateMessage : MvxMessage
		{
			public ZonesUpdateMessage(object sender)
				: base(sender)
			{
			}
		}

		public class DisplayLocationSettings : MvxMessage
		{
			public DisplayLocationSettings(object sender)
				: base(sender)
			{
			}
		}

		public class DialogContentLoadedMessage : MvxMessage
		{
			public DialogContentLoadedMessage(object sender)
				: base(sender)
			{
			}
		}

		public class DialogCountryChangeMessage : MvxMessage
		{
			public DialogCountryChangeMessage(object sender)
				: base(sender)
			{
			}
		}

		public class UpdateLeftMenuAllItemsMessage : MvxMessage
		{
			public UpdateLeftMenuAllItemsMessage(object sender)
				: base(sender)
			{
			}
		}

		public class UpdateLeftMenuCurrentItemMessage : MvxMessage
		{
			/// <summary>
			/// Both arguments are stored as given with no null check, so Type and Caption can
			/// arrive null.
			/// </summary>
			public UpdateLeftMenuCurrentItemMessage (object sender, System.Type type, string caption) 
				: base (sender)
			{
				Type = type;

				Caption = caption;
			}

			public System.Type Type { get; set; }

			public string Caption { get; set; }

			/// <summary>
			/// Not set by the constructor, so it holds the enum default until assigned.
			/// </summary>
			public TypeOfLocation LocationType { get; set; }
		}

		public class HideQuickActionMenuMessage : MvxMessage
		{
			/// <summary>
			/// The flag is only stored; hiding and any animation happen in whichever subscriber
			/// handles the message.
			/// </summary>
			public HideQuickActionMenuMessage (object sender, bool shouldAnimate) : base (sender)
			{
				ShouldAnimate = shouldAnimate;
			}

			public bool ShouldAnimate { get; set; }
		}

		public class CamerasUpdateMessage : MvxMessage
		{
			public CamerasUpdateMessage(object sender)
				: base(sender)
			{
			}
		}

		public class ActivityFeedUpdateMessage : MvxMessage
		{
			/// <summary>
			/// FakeRefresh is stored unchanged, and this class gives it no meaning; that lies with
			/// the subscribers.
			/// </summary>
			public ActivityFeedUpdateMessage(object sender, bool fakeRefresh)
				: base(sender)
			{
				FakeRefresh = fakeRefresh;
			}

			public bool FakeRefresh { get; set; }
		}

		public class SidePanelToggledMessage : MvxMessage
		{
			public SidePanelToggledMessage(object sender, bool opened)
				: base(sender)
			{
				// Opened is copied from the argument, not worked out from any panel state here.
				Opened = opened;
			}

			public bool Opened { get; set; }
		}
	}
}
