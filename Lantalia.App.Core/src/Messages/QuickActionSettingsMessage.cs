/*
 * Reports the progress of a quick action settings request as one of four states and exposes a
 * localised UI text for it. RequestState can be changed after construction, and UiMessage is
 * recomputed from the current state on every read. The text comes from a key made of "Generic"
 * plus the state name.
 */
using System;
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Messages
{
	public class QuickActionSettingsMessage : MvxMessage
	{
		public enum QuickActionSettingsState
		{
			Processing,
			Success,
			Failed,
			TimeOut
		}

		private QuickActionSettingsState _requestState;

		public QuickActionSettingsMessage (object sender, QuickActionSettingsState quickActionSettingsState)
			: base (sender)
		{
			_requestState = quickActionSettingsState;
		}

		public QuickActionSettingsState RequestState {
			get {
				return _requestState;
			}
			set {
				_requestState = value;
			}
		}

		public string UiMessage {
			get {
				return MessageTest (RequestState);
			}
		}

		/// <summary>
		/// For example, Failed builds the key "GenericFailed", which is passed to the Local
		/// extension. An integer cast to the enum outside the four named values hits the default
		/// branch and throws ArgumentOutOfRangeException.
		/// </summary>
		private string MessageTest (QuickActionSettingsState requestState)
		{
			switch (requestState) {
			case QuickActionSettingsState.Processing:
			case QuickActionSettingsState.Success:
			case QuickActionSettingsState.Failed:
			case QuickActionSettingsState.TimeOut:
				return ("Generic" + requestState.ToString()).Local();
			default:
				throw new ArgumentOutOfRangeException ("requestState");
			}
		}

	}
}
