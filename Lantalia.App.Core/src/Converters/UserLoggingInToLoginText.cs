/*
 * Gives the localized login button caption in upper case: "LoginButton" while the flag is false,
 * and "LoginLoggingInButton" while it is true.
 */
using System;
using Jallavik.Localisation;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    public class UserLoggingInToLoginText : MvxValueConverter<bool, string>
    {
		public UserLoggingInToLoginText()
		{

		}
		protected override string Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (!value) return LanguageExtensions.Local("LoginButton").ToUpper();
			return LanguageExtensions.Local("LoginLoggingInButton").ToUpper();
		}
    }
}
