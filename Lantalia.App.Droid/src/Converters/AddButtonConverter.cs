/*
 * Shows the add button while a schedule holds fewer than six set points and removes it from the
 * layout once six exist, e.g. five points give Visible, six give Gone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Views;
using Lantalia.App.Core.ViewModels.Schedule;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class AddButtonConverter : MvxValueConverter<List<SetPointViewModel>, ViewStates>
    {
        protected override ViewStates Convert(List<SetPointViewModel> value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.Count < 6)
                return ViewStates.Visible;
            return ViewStates.Gone;
        }
    }
}
