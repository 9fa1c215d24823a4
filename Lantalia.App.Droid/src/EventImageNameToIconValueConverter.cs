/*
 * Maps an event image file name to an integer Android resource id for MvvmCross bindings, using an
 * exact, case-sensitive string match.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid
{
    public class EventImageNameToIconValueConverter : MvxValueConverter<string, int>
    {
        /// <summary>
        /// Converts a System Event Icon Image Name into a System Icon Id in the Droid Resources.
        /// </summary>
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value matches no case and so takes the default branch.
            switch (value)
            {
                case "event_logout_out.png":
                    return 2131231068;
                case "event_logout_in.png":
                    return 2131231067;
                case "event_disarm.png":
                    return 2131231041;
                case "event_arm_total.png":
                    return 2131231040;
                case "event_arm_partial.png":
                    return 2131231042;
                case "event_arm_annex.png":
                    return 2131231045;
                case "event_intrusion.png":
                    return 2131231063;
                case "event_restore.png":
                    return 2131231044;
                case "event_failure.png":
                    return 2131231057;
                case "event_timezone.png":
                    return 2131231056;
                case "picture_taken.png":
                    return 2131231071;
                // Any name not listed, e.g. "event_other.png" or a differently cased
                // "Event_Disarm.png", gets this fallback id.
                default:
                    return 2131231039;
            }
        }
    }
}
