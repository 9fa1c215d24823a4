/*
 * Messenger message that stores the constructor's cameraCapturing argument in
 * CapturingCameraSerialId.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class StartCameraCaptureServiceMessage : MvxMessage
    {
        public StartCameraCaptureServiceMessage(object sender, string cameraCapturing) : base(sender)
        {
            CapturingCameraSerialId = cameraCapturing;
        }

        public string CapturingCameraSerialId { get; set; }
    }
}
