/*
 * Picks one of two drawable shapes for a bound boolean: true gives the silenced background and
 * false the normal one. Both are loaded from the application context.
 */
using Android.Content;
using Android.Graphics.Drawables;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid;
using System;
using System.Globalization;
using AndroidX.Core.Content;

namespace Lantalia.App.Droid
{
	public class CameraDashboardBackgroundValueConverter : MvxValueConverter<bool, Drawable>
	{
		protected override Drawable Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value)
			{
				return ContextCompat.GetDrawable(Context, Resource.Drawable.zone_image_silenced_bg_shape);
			}
			return ContextCompat.GetDrawable(Context, Resource.Drawable.zone_image_bg_shape);
		}

		/// <summary>
		/// The context is resolved again on every access rather than cached, so IMvxAndroidGlobals
		/// must be registered with Mvx before the first conversion.
		/// </summary>
		private static Context Context
		{
			get
			{
				return Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
			}
		}
	}
}
