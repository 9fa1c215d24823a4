/*
 * Messenger message reporting a camera's capture state by id and name. Success is true unless the
 * caller passes false.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class CameraCapturingChangedMessage : MvxMessage
    {
        public CameraCapturingChangedMessage(object sender, int cameraId, string cameraName, bool isCapturing, bool success = true) : base(sender) 
        {
            CameraId = cameraId;
            CameraName = cameraName;
            IsCapturing = isCapturing;
            Success = success;
        }
        
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public bool IsCapturing { get; set; }
        public bool Success { get; set; }
    }
}
