/*
 * Defines messenger payloads for the weather loaders and the set-temperature view.
 * SetTemperatureMessage carries a request state and turns it into localised UI text on each read
 * of UiMessage. The other classes carry only a sender and at most one bool.
 */
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Messages
{
	public class RemoveLargeWeatherLoaderMessage : MvxMessage
	{
		/// <summary>
		/// HasWeather tells the receiver whether weather data arrived before the large loader is
		/// removed.
		/// </summary>
		public RemoveLargeWeatherLoaderMessage (object sender, bool hasWeather) 
			: base (sender)
		{
			HasWeather = hasWeather;
		}

		public bool HasWeather {get; set;}
	}

	public class RemoveSmallWeatherLoaderMessage : MvxMessage
	{
		public RemoveSmallWeatherLoaderMessage (object sender, bool hasWeather) : base (sender)
		{
			HasWeather = hasWeather;
		}

		public bool HasWeather { get; set; }
	}

	public class CloseSetTemperatureViewClosedMessage : MvxMessage
	{
		public CloseSetTemperatureViewClosedMessage (object sender) 
			: base (sender)
		{
		}
	}

	public class UpdateTemperatureButtonVisabilityMessage : MvxMessage
	{
		/// <summary>
		/// IsVisible carries the wanted visibility of the temperature button.
		/// </summary>
		public UpdateTemperatureButtonVisabilityMessage(object sender, bool isVisible) : base(sender)
		{
			IsVisible = isVisible;
		}

		public bool IsVisible { get; set; }
	}

	public class SetTemperatureMessage : MvxMessage
	{
		public enum SetTemperatureState
		{
			Processing,
			Success,
			Failed,
			TimeOut,
			NoChangeSaved
		}

		private SetTemperatureState _requestState;

		/// <summary>
		/// The state can be replaced later through RequestState, and UiMessage reflects the state
		/// at the time it is read.
		/// </summary>
		public SetTemperatureMessage(object sender, SetTemperatureState setTemperatureState) : base(sender)
		{
			_requestState = setTemperatureState;
		}


		public SetTemperatureState RequestState
		{
			get
			{
				return _requestState;
			}
			set
			{
				_requestState = value;
			}
		}

		public string UiMessage
		{
			get
			{
				return MessageTest(RequestState);
			}
		}

		/// <summary>
		/// Processing, Success, Failed and TimeOut map to "Generic" plus the state name, for
		/// example TimeOut gives "GenericTimeOut". NoChangeSaved has no case, so reading UiMessage
		/// in that state throws ArgumentOutOfRangeException.
		/// </summary>
		private string MessageTest(SetTemperatureState requestState)
		{
			switch (requestState)
			{
				case SetTemperatureState.Processing:
				case SetTemperatureState.Success:
				case SetTemperatureState.Failed:
				case SetTemperatureState.TimeOut:
					return ("Generic" + requestState.ToString()).Local();

				default:
					throw new System.ArgumentOutOfRangeException("requestState");
			}
		}
	}
}
