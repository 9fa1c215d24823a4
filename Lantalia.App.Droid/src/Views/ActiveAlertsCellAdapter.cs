/*
 * Builds each active-alert row through the MvvmCross base adapter, then applies the font service's
 * fonts to four text views in it. Both NotifyDataSetChanged overloads end in the one that takes
 * event args. That overload updates the base adapter first and then raises DataSetChanged, so a
 * hosting layout can react to the new data.
 */
using System.Collections.Specialized;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    internal class ActiveAlertsCellAdapter : MvxAdapter, IMvxAdapterWithChangedEvent
    {
        public ActiveAlertsCellAdapter(Context context) : base(context)
        {
        }

        /// <summary>
        /// The font service is resolved on every call. Lookups use ids from the alert row layout,
        /// and the fonts are applied to new and recycled cells alike.
        /// </summary>
        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            var cell = base.GetView(position, convertView, parent, templateId);

            var fonts = Mvx.Resolve<IFontService>();
            fonts.SetFont(cell.FindViewById<Android.Widget.TextView>(Resource.Id.alerts_system_title), fonts.SemiBoldFont);
            fonts.SetFont(cell.FindViewById<Android.Widget.TextView>(Resource.Id.alerts_system_day_label), fonts.SemiBoldFont);
            fonts.SetFont(cell.FindViewById<Android.Widget.TextView>(Resource.Id.alerts_system_time), fonts.RegularFont);
            fonts.SetFont(cell.FindViewById<Android.Widget.TextView>(Resource.Id.alerts_system_description), fonts.SemiBoldFont);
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
