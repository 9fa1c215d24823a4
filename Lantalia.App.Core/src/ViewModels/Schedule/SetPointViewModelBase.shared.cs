/*
 * Holds one schedule switch point for display: its time, position, optional system mode and target
 * heat temperature, plus the label texts and background colour derived from them. Setting the
 * temperature recomputes the colour through TemperatureColorService and rewrites the label through
 * the virtual UpdateTemperatureLabelText. A cell tap runs the virtual PublishTableCellPressed, and
 * the messenger resolved in the constructor is available to subclasses.
 */
using System;
using Lantalia.App.Core.Enums;
using Lantalia.DataServices.Facades.Models.Enums;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Helpers;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public class SetPointViewModelBase : MvxViewModel
    {
        protected IMvxMessenger _mvxMessenger;

        public SetPointViewModelBase()
        {
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
        }

        /// <summary>
        /// Unlike the other values, these two raise no change notification, so a bound view sees
        /// only the value present when it binds.
        /// </summary>
        public DateTime SetPointTime { get; set; }
        public int Index { get; set; }

        public QuickActionType? SystemMode
        {
            get { return _systemMode; }
            set
            {
                _systemMode = value;
                RaisePropertyChanged(() => SystemMode);
            }
        }
        private QuickActionType? _systemMode;

        public string TemperatureLabelText
        {
            get { return _temperatureLabelText; }
            set
            {
                _temperatureLabelText = value;
                RaisePropertyChanged(() => TemperatureLabelText);
            }
        }
        private string _temperatureLabelText;

        public string TemperatureLabelHeatText
        {
            get { return _temperatureLabelHeatText; }
            set
            {
                _temperatureLabelHeatText = value;
                RaisePropertyChanged(() => TemperatureLabelHeatText);
            }
        }
        private string _temperatureLabelHeatText;

        public string TemperatureLabelCoolText
        {
            get { return _temperatureLabelCoolText; }
            set
            {
                _temperatureLabelCoolText = value;
                RaisePropertyChanged(() => TemperatureLabelCoolText);
            }
        }
        private string _temperatureLabelCoolText;

        /// <summary>
        /// The setter raises its own change first, then derives the background colour (a null
        /// temperature is passed on as null) and then the label text.
        /// </summary>
        public double? TargetHeatTemperature
        {
            get { return _targetHeatTemperature; }
            set
            {
                _targetHeatTemperature = value;
                RaisePropertyChanged(() => TargetHeatTemperature);
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(_targetHeatTemperature);
                UpdateTemperatureLabelText();
            }
        }
        private double? _targetHeatTemperature;

        /// <summary>
        /// A change is raised only when the colour actually differs, so setting the same
        /// temperature twice does not raise it again.
        /// </summary>
        public TemperatureColor TemperatureBackgroundColor
        {
            get { return _temperatureBackgroundColor; }
            set
            {
                if (_temperatureBackgroundColor != value)
                {
                    _temperatureBackgroundColor = value;
                    RaisePropertyChanged(() => TemperatureBackgroundColor);
                }
            }
        }
        private TemperatureColor _temperatureBackgroundColor;

        /// <summary>
        /// Each read returns a new command that calls PublishTableCellPressed.
        /// </summary>
        public MvxCommand CellClicked
        {
            get
            {
                return new MvxCommand(PublishTableCellPressed);
            }
        }

        /// <summary>
        /// Does nothing here; subclasses decide what a tap publishes.
        /// </summary>
        public virtual void PublishTableCellPressed()
        {
        }

        public virtual void UpdateTemperatureLabelText()
        {
            TemperatureLabelText = StringUtils.ToTempString(Convert.ToDouble(TargetHeatTemperature));
        }
    }
}
