/*
 * The demo facades read and change security data through these synchronous methods, which return
 * plain models rather than ResponseData. Recordings are listed for all cameras or by camera id. A
 * recording is added from a capture request and removed from a delete request. The security item
 * is read, or set from a SystemStatusRequest.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Tc.Facade.Models;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Response;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request;

namespace Lantalia.DataServices.Facades.Interfaces
{
    /// <summary>
    /// The demo security system's data, read and changed by the demo security facades.
    /// </summary>
    public interface ISecurityDemoService
    {
        AuthenticationResponse GetAuthentication();

        List<Camera> GetAllCameras();

        List<CameraRecording> GetAllCameraRecordings();

        List<CameraRecording> GetCameraRecordings(int cameraId);

        void AddNewRecording(CameraCaptureRecordingRequest request);

        void DeleNewRecording(CameraDeleteRecordingRequest request);

        /// <summary>
        /// Panel logs are asked for by count alone, with no start index, filter or locale.
        /// </summary>
        SecurityPanelLogsResponse GetSecurityPanelLogs(int count);

        SecurityItemModel GetSecurityItem();

        void SetSecurityItem(SystemStatusRequest request);
    }
}
