/*
 * Converts a type name, such as "Camera" or "Keypad", to a fixed integer through an MvvmCross
 * value converter nested inside an otherwise empty outer class.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid
{
	public class ActivityFeedValueConverter
	{
		public class MessageTypeToIconValueConverter : MvxValueConverter<string, int>
		{
			protected override int Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				// The switch compares strings exactly and is case-sensitive, so "camera" or "Door
				// sensor" match no case; a null value also falls through to the default.
				switch (value)
				{
					case "Camera":
						return 2131231069;
					case "CO":
						return 2131231052;
					case "DoorLock":
						return 2131231054;
					case "Leak Detection":
						return 2131231065;
					case "Smoke Sensor":
						return 2131231080;
					// This case returns the same number as "Camera", so both names convert alike.
					case "Motion Sensor":
						return 2131231069;
					case "Door Sensor":
						return 2131231055;
					case "Glass break":
						return 2131231061;
					case "Keypad":
						return 2131231064;
					case "Siren":
						return 2131231077;
					case "Shock Sensor":
						return 2131231075;
					case "SmartPlug":
						return 2131231079;
					case "Keyfob":
						return 2131231060;
					case "Tag":
						return 2131231049;
					case "1 Button Fob":
						return 2131231058;
					case "2 Button Fob":
						return 2131231059;
					case "Le secure":
						return 2131231066;
					case "Power Pack":
						return 2131231072;
					case "Sim Card":
						return 2131231076;
					case "Site":
						return 2131231078;
					// Any name not listed yields 0.
					default:
						return 0;
				}
			}
		}
	}
}
