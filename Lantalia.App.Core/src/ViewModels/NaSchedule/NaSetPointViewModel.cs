/*
 * Holds one schedule switchpoint for the NA schedule screen, adding a cool target and fan mode to
 * the shared set-point behaviour. Setting the cool target recolours the cell and rebuilds its
 * temperature labels, and setting the fan mode updates its display name and enabled flag. A tap is
 * published as NaScheduleTableCellClickedMessage with the point's temperatures, fan mode, time and
 * Index, which the zone detail screen uses to open the editor.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels.NaSchedule
{
    public class NaSetPointViewModel : SetPointViewModelBase
    {
        private double? _targetCoolTemperature;
        private FanMode? _fanMode;
        private string _fanModeName;
        private bool _isFanEnabled;
        private bool _hasHeatAndCool;
        
        public NaSetPointViewModel()
        {
        }

        public double? TargetCoolTemperature
        {
            get
            {
                return _targetCoolTemperature;
            }

            // Colour and labels are recomputed from both targets on every change, using whatever
            // TargetHeatTemperature holds at that moment.
            set
            {
                _targetCoolTemperature = value;
                RaisePropertyChanged(() => TargetCoolTemperature);

                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(TargetHeatTemperature, TargetCoolTemperature);
                
                UpdateTemperatureLabelText();
            }
        }

        public FanMode? FanMode
        {
            get
            {
                return _fanMode;
            }

            set
            {
                _fanMode = value;

                // A non-null mode turns the fan on, but null does not turn it off; IsFanEnabled
                // keeps its earlier value.
                if (_fanMode != null)
                {
                    IsFanEnabled = true;
                }
                
                // The display name comes from FanModeValueConverter with no target type, parameter
                // or culture, and is updated before the FanMode change is raised.
                var converter = new FanModeValueConverter();
                FanModeName = converter.Convert(value, null, null, null).ToString();
                
                RaisePropertyChanged(() => FanMode);
            }
        }

        public string FanModeName
        {
            get
            {
                return _fanModeName;
            }

            set
            {
                _fanModeName = value;
                RaisePropertyChanged(() => FanModeName);
            }
        }

        public bool IsFanEnabled
        {
            get
            {
                return _isFanEnabled;
            }

            set
            {
                _isFanEnabled = value;
                RaisePropertyChanged(() => IsFanEnabled);
            }
        }

        public bool HasHeatAndCool
        {
            get
            {
                return _hasHeatAndCool;
            }

            set
            {
                _hasHeatAndCool = value;
                RaisePropertyChanged(() => HasHeatAndCool);
            }
        }

        public override void PublishTableCellPressed()
        {
            _mvxMessenger.Publish(new NaScheduleTableCellClickedMessage(this, TargetHeatTemperature, TargetCoolTemperature, FanMode, SetPointTime, Index));
        }

        /// <summary>
        /// Exactly one layout is filled: a single TemperatureLabelText when only one target is set,
        /// separate heat and cool texts when both are, and all three empty when neither is. For
        /// heat 20 and cool 24, the heat and cool texts are set and TemperatureLabelText stays
        /// empty.
        /// </summary>
        public override void UpdateTemperatureLabelText()
        {
            // The backing field is written directly, so HasHeatAndCool raises no change
            // notification from this method.
            _hasHeatAndCool = false;
            
            TemperatureLabelHeatText = string.Empty;
            TemperatureLabelCoolText = string.Empty;
            TemperatureLabelText = string.Empty;
            
            if (TargetHeatTemperature.HasValue && !TargetCoolTemperature.HasValue)
            {

                TemperatureLabelText = StringUtils.ToTempString(Convert.ToDouble(TargetHeatTemperature));
            }

            if (!TargetHeatTemperature.HasValue && TargetCoolTemperature.HasValue)
            {

                TemperatureLabelText = StringUtils.ToTempString(Convert.ToDouble(TargetCoolTemperature));
            }

            if (TargetHeatTemperature.HasValue && TargetCoolTemperature.HasValue)
            {
                
                _hasHeatAndCool = true;
                
                TemperatureLabelHeatText = StringUtils.ToTempString(Convert.ToDouble(TargetHeatTemperature));
                TemperatureLabelCoolText = StringUtils.ToTempString(Convert.ToDouble(TargetCoolTemperature));
            }
        }
    }
}
