/*
 * Builds each forecast-day cell through the MvvmCross base adapter, then sets semi-bold fonts on
 * the day name and on the low and high temperature labels. Both NotifyDataSetChanged overloads end
 * in the one that takes event args. That overload updates the base adapter and then raises
 * DataSetChanged for a hosting layout.
 */
using System.Collections.Specialized;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    internal class ForecastDayAdapter : MvxAdapter, IMvxAdapterWithChangedEvent
    {
        public ForecastDayAdapter(Context context) : base(context)
        {
        }

        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            var cell = base.GetView(position, convertView, parent, templateId);

            var fonts = Mvx.Resolve<IFontService>();
            // The fonts are applied on every call, to recycled cells as well as new ones. The ids
            // come from the forecast-day row layout.
            fonts.SetFont(cell.FindViewById<Android.Widget.TextView>(Resource.Id.forecast_day_name_label), fonts.SemiBoldFont);
            fonts.SetFont(cell.FindViewById<Android.Widget.TextView>(Resource.Id.forecast_day_temperature_low_temp), fonts.SemiBoldFont);
            fonts.SetFont(cell.FindViewById<Android.Widget.TextView>(Resource.Id.forecast_day_temperature_high_temp), fonts.SemiBoldFont);
            return cell;
        }

        public event System.EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        /// <summary>
        /// With no args, a change is reported as a Reset, meaning the whole list may have changed.
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            // The base adapter is updated before listeners run, so handlers see the adapter's new
            // state.
            base.NotifyDataSetChanged(e);
            DataSetChanged?.Invoke(this, e);
        }
    }
}
