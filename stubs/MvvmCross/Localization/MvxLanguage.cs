// Stand-in for MvvmCross.Localization (MvvmCross 5): the language binder a view model exposes and the
// converter that looks up a key (the converter parameter) through it.
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Localization
{
    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
        string GetText(string entryKey, params object[] args);
    }

    public class MvxLanguageConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var binder = value as IMvxLanguageBinder;
            if (binder == null || parameter == null)
                return null;
            return binder.GetText(parameter.ToString());
        }
    }
}
