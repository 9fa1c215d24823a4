/*
 * Declares seventeen MvvmCross messenger message types that subscribers tell apart by type alone.
 * Fifteen carry nothing beyond the sender passed to the base class.
 * LocationsFinishedLoadingMessage adds a settable flag and LocationChangedMessage adds a read-only
 * string; both take that value from the constructor, where the sender is the second argument.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class LocationsFinishedLoadingMessage : MvxMessage
	{
		/// <summary>
		/// Unlike most messages here, the sender comes second.
		/// </summary>
		public LocationsFinishedLoadingMessage (bool enabled, object sender) : base (sender)
		{
			// The flag has a public setter, so any code holding the message can later change it
			// from the constructor value.
			EnabledTopbarButton = enabled;
		}

		public bool EnabledTopbarButton { get; set; }
	}

	public class ShowFaultIconsMessage : MvxMessage
	{
		public ShowFaultIconsMessage (object sender) : base (sender)
		{
			
		}	
	}

	public class NoNetworkConnectionMessage : MvxMessage
	{
		public NoNetworkConnectionMessage (object sender) : base(sender)
		{
			
		}
	}

	public class NetworkRetryMessage : MvxMessage
	{
		public NetworkRetryMessage(object sender)
			: base(sender)
		{
			
		}
	}

	public class AccessFailedMessage : MvxMessage
	{
		public AccessFailedMessage (object sender) 
			: base (sender)
		{
		}
	}

	public class EnterLoginDetailsMessage : MvxMessage
	{
		public EnterLoginDetailsMessage (object sender) 
			: base (sender)
		{
		}
	}

	public class AutoLoginFailedMessage : MvxMessage
	{
		public AutoLoginFailedMessage(object sender) 
			: base(sender)
		{
		}
	}

	public class LoginTooManyAttemptsMessage : MvxMessage
	{
		public LoginTooManyAttemptsMessage(object sender) 
			: base(sender)
		{
		}
	}

	public class AccountNotActivatedMessage : MvxMessage
	{
		public AccountNotActivatedMessage(object sender) 
			: base(sender)
		{
		}
	}

	public class TimedOutMessage : MvxMessage
	{
		public TimedOutMessage (object sender)
			: base (sender)
		{
		}
	}

	public class ServerErrorMessage : MvxMessage
	{
		public ServerErrorMessage (object sender)
			: base (sender)
		{
		}
	}

	public class UpdateOtaMessage : MvxMessage
	{
		public UpdateOtaMessage (object sender)
			: base (sender)
		{
		}
	}

	public class LocationChangedMessage : MvxMessage
	{
		/// <summary>
		/// Readonly and exposed only through a getter, so Location keeps the constructor value,
		/// unlike the settable properties elsewhere in these messages.
		/// </summary>
		private readonly string _location;

		/// <summary>
		/// The sender comes second here too; argument order differs from the other messages.
		/// </summary>
		public LocationChangedMessage (string location, object sender) : base (sender)
		{
			_location = location;
		}

		public string Location
		{
			get { return _location; }
		}
	}

	/// <summary>
	/// A separate type from NetworkRetryMessage, so a subscription to either one does not receive
	/// the other.
	/// </summary>
	public class RetryConnectionMessage : MvxMessage
	{
		public RetryConnectionMessage(object sender) : base(sender)
		{
		}
	}

	public class BackgroundAuthenticationMessage : MvxMessage
	{
		public BackgroundAuthenticationMessage(object sender) : base(sender)
		{
		}
	}

	public class AutoLoginStopSubscribingMessage : MvxMessage
	{
		public AutoLoginStopSubscribingMessage(object sender) : base(sender)
		{
		}
	}

	/// <summary>
	/// Carries no data beyond the sender, which the base class keeps.
	/// </summary>
	public class ShowLoginScreenMessage : MvxMessage
	{
		public ShowLoginScreenMessage(object sender) : base(sender)
		{
		}
	}
}
