/*
 * Adapter for room grid cells. After the MvvmCross base inflates or reuses a cell, it sets regular
 * or semi-bold fonts on four text views. For newly inflated cells only, it also binds the gradient
 * view's Temperature1 property to the item's TargetHeatTemperature.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    internal class GridRoomItemAdapter : MvxAdapter
    {
        public GridRoomItemAdapter(Context context) : base(context) { }
        /// <summary>
        /// Passes the given binding context on to the base adapter.
        /// </summary>
        public GridRoomItemAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }

        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            var cell = base.GetView(position, convertView, parent, templateId);

            var fonts = Mvx.Resolve<IFontService>();
            var tempDescription = cell.FindViewById<Android.Widget.TextView>(Resource.Id.tempDescription);
            var currentTemp = cell.FindViewById<Android.Widget.TextView>(Resource.Id.tempCurrentInsideTemp);

            var setPoint = cell.FindViewById<Android.Widget.TextView>(Resource.Id.tempNormalSetPoint);
            var setPointLbl = cell.FindViewById<Android.Widget.TextView>(Resource.Id.tempNormalSetPointLbl);


            fonts.SetFont(tempDescription, fonts.RegularFont);
            fonts.SetFont(currentTemp, fonts.RegularFont);
            fonts.SetFont(setPoint, fonts.SemiBoldFont);
            fonts.SetFont(setPointLbl, fonts.RegularFont);

            // Bind the settemperature control. This is needed because of insufficient binding support in the underlying dependency framework providing the temperature controls by TCU
            if (convertView is null)
            {
                var setTemperatureControl = cell.FindViewById<TemperatureGradientView>(Resource.Id.setTemperature_tempGradientView);
                // The cast gives the binding the cell's own data context, which is the item for
                // that row.
                var bindSet = (cell as IMvxBindingContextOwner).CreateBinding(setTemperatureControl);
                // Both sides of the binding are strings, the target property name and the source
                // path. A rename on either side therefore shows up only at run time.
                bindSet.For("Temperature1").To("TargetHeatTemperature");
                bindSet.Apply();
            }

            return cell;
        }
    }
}
