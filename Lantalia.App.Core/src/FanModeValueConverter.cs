/*
 * Turns a FanMode into its localised label for display; the culture and parameter arguments are
 * not used. NullableFanModeValueConverter uses the same four keys, so a new mode or renamed key
 * needs changing in both.
 */
using System;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models.Enums;
using Jallavik.Localisation;

namespace Lantalia.App.Core
{
    /// <summary>
    /// Unlisted fan modes show as empty text rather than a localisation key.
    /// </summary>
    public class FanModeValueConverter : MvxValueConverter<FanMode, string>
    {
        #region implemented abstract members of MvxValueConverter

        protected override string Convert(FanMode value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each listed mode maps to a key formed from "FanMode" and the mode name, for example
            // FanMode.Auto to "FanModeAuto".
            switch (value)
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
