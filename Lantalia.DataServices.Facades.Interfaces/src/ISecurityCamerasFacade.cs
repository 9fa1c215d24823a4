/*
 * Camera operations on the security system. It lists the cameras, reads one camera and reads
 * recordings for all cameras or for one. It also captures a recording and deletes one or several
 * recordings. Only capture takes a CancellationToken, so a caller can cancel it.
 */
using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ISecurityCamerasFacade
    {
        /// <summary>
        /// Listing takes a SettingsBaseRequest alongside the camera request.
        /// </summary>
        Task<ResponseData<CamerasResponse>> GetCameras(CamerasRequest cameraRequest, SettingsBaseRequest request);

        Task<ResponseData<CameraResponse>> GetCamera(CameraRequest cameraRequest);

        Task<ResponseData<CameraRecordingsResponse>> GetRecordings(CameraRecordingsRequest recordingsRequest);

        Task<ResponseData<CameraRecordingsResponse>> GetIndividualCameraRecordings(CameraRecordingsRequest cameraRecordingsRequest);

        Task<ResponseBase> CaptureRecording(CameraCaptureRecordingRequest captureRecordingRequest, CancellationToken token);

        Task<ResponseBase> DeleteRecording(CameraDeleteRecordingRequest deleteRecordingRequest);

        /// <summary>
        /// A bulk delete answers with a CameraDeleteRecordingsResponse, unlike the single delete's
        /// bare ResponseBase.
        /// </summary>
        Task<ResponseData<CameraDeleteRecordingsResponse>> DeleteRecordings(CameraDeleteRecordingsRequest deleteRecordingsRequest);
    }
}
