/*
 * Renders one setpoint row for a standard schedule zone: the time, a single header temperature and
 * a gradient bound to the heat target. Hot water zones show a localized On or Off text instead of
 * a temperature.
 */
using Android.Content;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels.Schedule;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using ExternalConfigurations;

namespace Lantalia.App.Droid.Controls
{
    class ScheduleZoneDetailAdapter : ScheduleZoneDetailAdapterBase
    {
        public ScheduleZoneDetailAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
            // use this constructor if your adapter is being created in code rather than from layout XML
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            var service = Mvx.Resolve<IFontService>();
            // The incoming template id is ignored in favour of this adapter's layout.
            templateId = TemplateId();
            var root = base.GetBindableView(convertView, source, templateId);

            var zone = source as SetPointViewModel;

            var time = root.FindViewById<TextView>(Resource.Id.tv_setpoint_time);
            if (time != null)
            {
                service.SetFont(time, service.SemiBoldFont);

                time.Text = zone.SetPointTime.ToString("HH:mm");
            }

            var temp = root.FindViewById<TextView>(Resource.Id.tv_temperature_header_value);

            if (temp != null)
            {
                service.SetFont(temp, service.SemiBoldFont);

                temp.Text = TempStringConvertor(zone);
            }

            var tempGradient = root.FindViewById<TemperatureGradientView>(Resource.Id.fl_temperature_gradient);

            var boundView = root as IMvxBindingContextOwner;
            // Only the heat target is bound; the gradient's second temperature is not bound in
            // this adapter.
            boundView.CreateBinding(tempGradient).For("Temperature1").To("TargetHeatTemperature").Apply();

            return root;
        }

        protected override int TemplateId()
        {
            return Resource.Layout.item_schedule_setpoints;
        }

        protected override string TempStringConvertor(SetPointViewModelBase zone)
        {
            if(zone is SetPointViewModel view)
            {
                // A set point of another type, or one without a heat target, yields an empty
                // string.
                if(view.TargetHeatTemperature.HasValue)
                {
                    if (!view.IsHotWater)
                        return Mvx.Resolve<IStringUtils>().ToTempString(view.TargetHeatTemperature.Value);

                    // For hot water the heat target acts as a switch: a value equal to
                    // SharedConfig.ConstHotWaterOn shows On, and any other value shows Off.
                    return view.TargetHeatTemperature.Value == SharedConfig.ConstHotWaterOn ? LocalStrings.GenericOn : LocalStrings.GenericOff;
                }
            }
            return string.Empty;
        }
    }

}
