/*
 * Linear layout that passes the forecast-day adapter to its base constructor, so day cells bound
 * into it get the forecast fonts.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid.Views
{
    public class ForecastLinearLayout : MvxLinearLayout
    {
        public ForecastLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs, new ForecastDayAdapter(context))
        {

        }
    }
}
