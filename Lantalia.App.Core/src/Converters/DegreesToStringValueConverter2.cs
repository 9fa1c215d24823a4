/*
 * Turns a temperature reading into display text. The SharedConfig failed-reading constant gives
 * "--", and any other reading goes through ToTempString. In hot-water mode, readings that truncate
 * to 0 or 1 show localized Off or On instead.
 */
using System;
using MvvmCross.Platform.Converters;
using Jallavik.Localisation;
using Lantalia.App.Core.Helpers;
using ExternalConfigurations;

namespace Lantalia.App.Core.Converters
{
    public class DegreesToStringValueConverter2 : MvxValueConverter<double,string>
    {
        bool _isHotwater;
        public DegreesToStringValueConverter2()
        {
            _isHotwater = false;
        }

        /// <summary>
        /// A plain new DegreesToStringValueConverter2() binds to the parameterless constructor, so
        /// this one runs only when an argument is passed.
        /// </summary>
        public DegreesToStringValueConverter2(bool isHotwater = false)
        {
            _isHotwater = isHotwater;
        }

        protected override string Convert(double degrees, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (degrees == SharedConfig.ConstZoneCurrentTempFailed)
            {
                return "--";
            }
            if (_isHotwater)
            {
                // The (int) cast truncates toward zero, so 0.9 counts as Off and 1.7 as On. A
                // reading of 2.0 falls through to the temperature text.
                if((int)degrees == 0)
                {
                    return LanguageExtensions.Local("GenericOff");
                }
                else if ((int)degrees == 1)
                {
                    return LanguageExtensions.Local("GenericOn");
                }
            }
			return degrees.ToTempString();
        }
    }
}
