/*
 * Holds one switchpoint's display data and, when its cell is pressed, publishes its temperature,
 * time, index and hot-water flag.
 */
using Lantalia.App.Core.Messages;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public class SetPointViewModel : SetPointViewModelBase
    {
        public SetPointViewModel() { }

        public bool IsHotWater { get; set; }

        public override void PublishTableCellPressed()
        {
           _mvxMessenger.Publish(new ScheduleTableCellClickedMessage(this, TargetHeatTemperature, SetPointTime, Index, IsHotWater));
        }
    }

}
