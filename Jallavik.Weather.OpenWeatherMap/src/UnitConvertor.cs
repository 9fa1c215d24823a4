/*
 * Turns raw weather values into display values: Kelvin to Celsius, compass degrees to a localized
 * eight-point wind direction, and a weather code plus icon name to a WeatherType. Every method is
 * static and they share no state, so they can be called in any order.
 */
using System;

namespace Jallavik.Weather.OpenWeatherMap
{
    internal class UnitConvertor
    {
		#region Contructors
		public UnitConvertor()
		{
		}
		#endregion

		#region Methods
        public static double ConvertTemperatureToCelius(double kelvin)
        {
            // Subtracting 273.15 maps, for example, 293.15 K to 20.0.
            return kelvin - 273.15;
        }

		public static string GetWindDirection(double degrees, string language)
		{
			// Each direction covers a 45-degree sector centred on a multiple of 45, from 22.5
			// below the centre (inclusive) to 22.5 above it (exclusive); 100 falls in [67.5,
			// 112.5) and gives E.
			double x = 22.5;
			String windDirectionShort;
			// North spans zero on both sides, so 350 (≥ 337.5) and 10 both give N.
			if ((degrees >= (0 - x) && degrees < (0 + x)) || degrees >= (360 - x))
			{
				windDirectionShort = "N";
			}
			else if (degrees >= (45 - x) && degrees < (45 + x))
			{
				windDirectionShort = "NE";
			}
			else if (degrees >= (90 - x) && degrees < (90 + x))
			{
				windDirectionShort = "E";
			}
			else if (degrees >= (135 - x) && degrees < (135 + x))
			{
				windDirectionShort = "SE";
			}
			else if (degrees >= (180 - x) && degrees < (180 + x))
			{
				windDirectionShort = "S";
			}
			else if (degrees >= (225 - x) && degrees < (225 + x))
			{
				windDirectionShort = "SW";
			}
			else if (degrees >= (270 - x) && degrees < (270 + x))
			{
				windDirectionShort = "W";
			}
			else
			{
				// Reached for [292.5, 337.5) and for anything below -22.5.
				windDirectionShort = "NW";
			}
			// The short code is translated for the given language.
			return Localization.GetLocalizedWindDirection(language, windDirectionShort);
		}

		public static int ChanceOfRain()
		{
			return 0;
		}

		public static WeatherType GetIcon(int weatherCode, string iconName)
		{
			
			// take owm weather code first shere we might overwrite more accurate code for more accurate icons
			switch(weatherCode) {
				// Weather codes are checked before the icon name, so these codes win over whatever
				// the icon maps to.
				case 731:
				case 771:
				case 781:
					return WeatherType.Tornado;
			}
			switch(weatherCode) {
				case 502: 
				case 504: 
					return WeatherType.FreezingRain;
			}
			// Matching is exact and case-sensitive; day and night names map alike except 01 and
			// 02.
			if (iconName.Equals ("01d"))
				return WeatherType.Sunny;
			else if (iconName.Equals ("02d"))
				return WeatherType.PartlyCloudy;
			else if (iconName.Equals ("03d"))
				return WeatherType.Cloudy;
			else if (iconName.Equals ("04d"))
				return WeatherType.Overcast;// overcast
			else if (iconName.Equals ("09d"))
				return WeatherType.Rain;
			else if (iconName.Equals ("10d"))
				return WeatherType.Sleet;
			else if (iconName.Equals ("11d"))
				return WeatherType.Thunderstorm;
			else if (iconName.Equals ("13d"))
				return WeatherType.ModerateSnow;
			else if (iconName.Equals ("50d"))
				return WeatherType.Foggy;
			else if (iconName.Equals ("01n"))
				return WeatherType.Clear;
			else if (iconName.Equals ("02n"))
				return WeatherType.PartlyCloudyNight;
			else if (iconName.Equals ("03n"))
				return WeatherType.Cloudy;
			else if (iconName.Equals ("04n"))
				return WeatherType.Overcast;
			else if (iconName.Equals ("09n"))
				return WeatherType.Rain;
			else if (iconName.Equals ("10n"))
				return WeatherType.Sleet;
			else if (iconName.Equals ("11n"))
				return WeatherType.Thunderstorm;
			else if (iconName.Equals ("13n"))
				return WeatherType.ModerateSnow;
			else if (iconName.Equals ("50n"))
				return WeatherType.Foggy;
			// Any icon name not listed gives NA.
			return WeatherType.NA;
		}
		#endregion
	}
}
