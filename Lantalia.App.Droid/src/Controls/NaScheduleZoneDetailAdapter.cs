/*
 * Renders one setpoint row of a schedule day for zones that can carry both a heat and a cool
 * target. GetBindableView inflates the row through the MvvmCross adapter, sets fonts and the time,
 * then calls TempStringConvertor. That call returns the header text and also writes HasHeatAndCool
 * and the two label texts back onto the view model before those labels are read. Finally the
 * gradient view is rebound to whichever targets have values.
 */
using System;
using Android.Content;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.App.Core.ViewModels.Schedule;
using Android.Views;
using Android.Widget;
using Lantalia.App.Core.Helpers;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Lantalia.App.Droid.Controls
{
    class NaScheduleZoneDetailAdapter : ScheduleZoneDetailAdapterBase
    {
        private readonly IStringUtils _stringUtils;
        public NaScheduleZoneDetailAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
            _stringUtils = Mvx.Resolve<IStringUtils>();
            // use this constructor if your adapter is being created in code rather than from layout XML
        }

        protected override int TemplateId()
        {
            return Resource.Layout.item_schedule_setpoints_na;
        }

        protected override string TempStringConvertor(SetPointViewModelBase zone)
        {
            if(zone is NaSetPointViewModel naZone)
            {
                // Cleared on every call so the flag reflects only the targets present now.
                naZone.HasHeatAndCool = false;

                // With exactly one target set, its temperature becomes the single header value and
                // the heat and cool label texts are left as they were.
                if (naZone.TargetHeatTemperature.HasValue && !naZone.TargetCoolTemperature.HasValue)
                {
                    return _stringUtils.ToTempString(Convert.ToDouble(naZone.TargetHeatTemperature));
                }

                if (!naZone.TargetHeatTemperature.HasValue && naZone.TargetCoolTemperature.HasValue)
                {
                    return _stringUtils.ToTempString(Convert.ToDouble(naZone.TargetCoolTemperature));
                }

                if (naZone.TargetHeatTemperature.HasValue && naZone.TargetCoolTemperature.HasValue)
                {
                    naZone.HasHeatAndCool = true;
                }

                naZone.TemperatureLabelHeatText = _stringUtils.ToTempString(Convert.ToDouble(naZone.TargetHeatTemperature));
                naZone.TemperatureLabelCoolText = _stringUtils.ToTempString(Convert.ToDouble(naZone.TargetCoolTemperature));

                return string.Empty;
            }

            return string.Empty;
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            var service = Mvx.Resolve<IFontService>();
            // The incoming template id is ignored, so every row uses the NA layout.
            templateId = TemplateId();
            var root = base.GetBindableView(convertView, source, templateId);

            var zone = source as NaSetPointViewModel;

            var time = root.FindViewById<TextView>(Resource.Id.tv_setpoint_time);
            var temp = root.FindViewById<TextView>(Resource.Id.tv_setpoint_temp);
            if(time != null)
            {
                service.SetFont(time, service.SemiBoldFont);
                time.Text = zone.SetPointTime.ToString("HH:mm");
            }

            if (temp != null)
                service.SetFont(temp, service.SemiBoldFont);

            var headerTemp = root.FindViewById<TextView>(Resource.Id.tv_temperature_header_value);
            var labelCoolText = root.FindViewById<TextView>(Resource.Id.tv_temperature_cool);
            var labelHeatText = root.FindViewById<TextView>(Resource.Id.tv_temperature_heat);

            // Called for its side effects: it sets HasHeatAndCool and the label texts read below,
            // so it must run before the heat and cool labels are filled.
            TempStringConvertor(zone);

            if (headerTemp != null)
            {
                service.SetFont(headerTemp, service.SemiBoldFont);
                headerTemp.Text = TempStringConvertor(zone);
            }

            if (labelHeatText != null)
            {
                service.SetFont(labelHeatText, service.SemiBoldFont);
                labelHeatText.Text = zone.TemperatureLabelHeatText;
            }

            if (labelCoolText != null)
            {
                service.SetFont(labelCoolText, service.SemiBoldFont);

                labelCoolText.Text = zone.TemperatureLabelCoolText;
            }

            var tempGradient = root.FindViewById<TemperatureGradientView>(Resource.Id.fl_temperature_gradient);

            var boundView = root as IMvxBindingContextOwner;

            // Clearing first means a reused row view does not keep gradient bindings from the item
            // it showed before. A target without a value gets no binding.
            boundView.ClearBindings(tempGradient);
            if (zone.TargetHeatTemperature.HasValue)
            {
                boundView.CreateBinding(tempGradient).For("Temperature1").To("TargetHeatTemperature").Apply();
            }

            if (zone.TargetCoolTemperature.HasValue)
            {
                boundView.CreateBinding(tempGradient).For("Temperature2").To("TargetCoolTemperature").Apply();
            }

            return root;
        }
    }
}
