/*
 * Maps a FaultType to an Android drawable resource id so that MvvmCross bindings can show a badge
 * image for a fault category. Several fault types share one badge, and every value not named in a
 * case falls back to the generic badge.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.App.Droid
{
    public class FaultTypeToImageValueConverter : MvxValueConverter<FaultType, int>
    {
        /// <summary>
        /// Called by the binding engine with the bound value. The targetType, parameter and culture
        /// arguments are not used.
        /// </summary>
        protected override int Convert(FaultType value, Type targetType, object parameter, CultureInfo culture)
        {
            // The starting 0 is never returned, because every path through the switch, default
            // included, assigns a drawable id.
            var image = 0;

            switch (value)
            {               
                case FaultType.Appliances:
                case FaultType.Balcony:
                case FaultType.Bathroom_Products:
                case FaultType.Carpentry:
                case FaultType.Cooker:
                case FaultType.Detector:
                case FaultType.Fan:
                case FaultType.Flooring:
                case FaultType.Grab_Rail:
                case FaultType.Iron:
                    image = Resource.Drawable.BadgeBath; // No image Temporarily shows bath
                    break;
                case FaultType.Electrical:
                case FaultType.Extractor:
                case FaultType.Gas:
                case FaultType.Plumbing:
                case FaultType.Shower:
                    image = Resource.Drawable.BadgeElectric; // No image Temporarily shows Electric
                    break;
                case FaultType.Lockout:
                    image = Resource.Drawable.BadgeLockout;
                    break;
                case FaultType.Pest_Control:
                    image = Resource.Drawable.BadgeLeaks; // No image Temporarily shows leaks
                    break;
                // Any FaultType value not named in the cases above gets the generic badge.
                default:
                    image = Resource.Drawable.BadgeGeneric;
                    break;
            }
            return image;
        }
    }
}
