/*
 * Messenger message for a device's two temperature readings. The values are fixed at construction
 * through private setters, and either reading may be null when it is absent.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class TemperatureGradientChangedMessage : MvxMessage
    {
        public TemperatureGradientChangedMessage(object sender, string deviceId, double? temperature1, double? temperature2) : base(sender)
        {
            DeviceId = deviceId;
            Temperature1 = temperature1;
            Temperature2 = temperature2;
        }

        public string DeviceId { get; private set; }

        public double? Temperature1 { get; private set; }

        public double? Temperature2 { get; private set; }
    }
}
