/*
 * Binding converter that asks the localisation helper for a user language's display name. The
 * culture argument is not passed on.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using Lantalia.App.Core.Helpers;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    public class UserLanguageToLocalisedNameValueConverter : MvxValueConverter<UserLanguage, string>
    {
        protected override string Convert(UserLanguage value, Type targetType, object parameter, CultureInfo culture)
        {
            return LocalisationHelper.GetUserLanguageNameLocalised(value);
        }
    }
}
