/*
 * Gives the localised label for an optional FanMode, for bindings whose source may hold no mode. A
 * missing value and any mode without a case both give an empty string, so the view shows blank
 * text either way.
 */
using System;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models.Enums;
using Jallavik.Localisation;

namespace Lantalia.App.Core
{
	/// <summary>
	/// Same texts as FanModeValueConverter, but a null fan mode shows as empty text.
	/// </summary>
	public class NullableFanModeValueConverter : MvxValueConverter<FanMode?, string>
	{
		#region implemented abstract members of MvxValueConverter

		protected override string Convert(FanMode? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (!value.HasValue)
				return string.Empty;

			// value.Value is read only after the HasValue check, since reading it on a null throws
			// InvalidOperationException.
			switch (value.Value)
			{
				case FanMode.Auto:
					return LanguageExtensions.Local("FanModeAuto");
				case FanMode.Circulate:
					return LanguageExtensions.Local("FanModeCirculate");
				case FanMode.On:
					return LanguageExtensions.Local("FanModeOn");
				case FanMode.Schedule:
					return LanguageExtensions.Local("FanModeSchedule");
				default:
					return string.Empty;
			}
		}
		#endregion
	}
}
