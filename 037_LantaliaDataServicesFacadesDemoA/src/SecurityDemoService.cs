using System;
using System.Collections.Generic;
using System.Linq;
using Honeywell.DataServices.Tc.Facade.Models;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Response;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;
using Lantalia.DataServices.Facades.Interfaces;
using Obdalia.Api.Models.Panel.Response;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    /// <summary>
    /// The demo security system, kept in memory: its alarm state follows the last command sent,
    /// and recordings captured in demo mode are kept until deleted. No cameras or logs are seeded.
    /// </summary>
    public class SecurityDemoService : ISecurityDemoService
    {
        private readonly List<Camera> _cameras = new List<Camera>();
        private readonly List<CameraRecording> _recordings = new List<CameraRecording>();
        private readonly SecurityItemModel _securityItem = new SecurityItemModel { SecurityAlarmStatus = SecurityAlarmStatus.Disarmed };

        public AuthenticationResponse GetAuthentication() => new AuthenticationResponse();

        public List<Camera> GetAllCameras() => _cameras;

        public List<CameraRecording> GetAllCameraRecordings() => _recordings;

        public List<CameraRecording> GetCameraRecordings(int cameraId) => _recordings.Where(x => x.CameraId == cameraId).ToList();

        public void AddNewRecording(CameraCaptureRecordingRequest request)
        {
            var camera = _cameras.FirstOrDefault(x => x.SerialId == request.Serial);
            _recordings.Add(new CameraRecording
            {
                SetId = _recordings.Count == 0 ? 1 : _recordings.Max(x => x.SetId) + 1,
                CameraId = camera?.Id ?? 0,
                CameraName = camera?.Name,
                DateTime = DateTime.Now,
                Images = new List<ImageItem>()
            });
        }

        public void DeleNewRecording(CameraDeleteRecordingRequest request) => _recordings.RemoveAll(x => x.SetId == request.SetId);

        public SecurityPanelLogsResponse GetSecurityPanelLogs(int count) =>
            new SecurityPanelLogsResponse { Logs = new PanelLogs { LogDataList = new List<LogDataList>() } };

        public SecurityItemModel GetSecurityItem() => _securityItem;

        /// <summary>
        /// Takes the dashboard's commands: "arm", "partialArm" and "disarm".
        /// </summary>
        public void SetSecurityItem(SystemStatusRequest request)
        {
            switch (request.Command)
            {
                case "arm":
                    _securityItem.SecurityAlarmStatus = SecurityAlarmStatus.Armed;
                    break;
                case "partialArm":
                    _securityItem.SecurityAlarmStatus = SecurityAlarmStatus.PartiallyArmed;
                    break;
                case "disarm":
                    _securityItem.SecurityAlarmStatus = SecurityAlarmStatus.Disarmed;
                    break;
            }
        }
    }
}
