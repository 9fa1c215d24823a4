/*
 * Every list and the alarm item live in this instance, so the demo state lasts as long as the
 * instance and is shared by all its callers. Recording set ids come from the highest id held, and
 * a recording's camera is found by its serial. Each alarm command both sets the state and adds a
 * log entry.
 */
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
    /// and recordings captured in demo mode are kept until deleted. Two cameras with one
    /// recording each are seeded (a recording holds five pictures, as the camera facade reads
    /// them); the activity log lists the alarm commands sent.
    /// </summary>
    public class SecurityDemoService : ISecurityDemoService
    {
        /// <summary>
        /// The seeded cameras carry empty images, and their activity times are counted back from
        /// when the service was made.
        /// </summary>
        private readonly List<Camera> _cameras = new List<Camera>
        {
            new Camera { Id = 1, SerialId = "DEMOCAM0001", Name = "Front door", ImageName = "democam1", Image = new byte[0], LastActivityDate = DateTime.Now.AddHours(-2) },
            new Camera { Id = 2, SerialId = "DEMOCAM0002", Name = "Garden", ImageName = "democam2", Image = new byte[0], LastActivityDate = DateTime.Now.AddHours(-5) }
        };
        private readonly List<CameraRecording> _recordings = new List<CameraRecording>();
        private readonly List<LogDataList> _logs = new List<LogDataList>();

        /// <summary>
        /// Seeds one recording per camera through AddNewRecording, giving set ids 1 and 2; field
        /// initializers, including _securityItem below, have already run by then.
        /// </summary>
        public SecurityDemoService()
        {
            foreach (var camera in _cameras)
                AddNewRecording(new CameraCaptureRecordingRequest { Serial = camera.SerialId });
        }
        private readonly SecurityItemModel _securityItem = new SecurityItemModel { SecurityAlarmStatus = SecurityAlarmStatus.Disarmed };

        public AuthenticationResponse GetAuthentication() => new AuthenticationResponse();

        /// <summary>
        /// Returns the held lists themselves, not copies.
        /// </summary>
        public List<Camera> GetAllCameras() => _cameras;

        public List<CameraRecording> GetAllCameraRecordings() => _recordings;

        public List<CameraRecording> GetCameraRecordings(int cameraId) => _recordings.Where(x => x.CameraId == cameraId).ToList();

        public void AddNewRecording(CameraCaptureRecordingRequest request)
        {
            // An unknown serial gives CameraId 0 and a null CameraName, but the recording is still
            // added.
            var camera = _cameras.FirstOrDefault(x => x.SerialId == request.Serial);
            // SetId is one more than the highest held, so ids 1 and 3 give 4, and an empty list
            // starts again at 1. Picture names use the count before this add, so the first
            // recording of the first camera gets DEMOCAM0001_1_1 to DEMOCAM0001_1_5.
            _recordings.Add(new CameraRecording
            {
                SetId = _recordings.Count == 0 ? 1 : _recordings.Max(x => x.SetId) + 1,
                CameraId = camera?.Id ?? 0,
                CameraName = camera?.Name,
                DateTime = DateTime.Now,
                Image = new byte[0],
                Images = Enumerable.Range(1, 5).Select(i => new ImageItem { Name = $"{request.Serial}_{_recordings.Count + 1}_{i}", Date = DateTime.Now.ToString("dd/MM/yyyy | HH:mm:ss"), Image = new byte[0] }).ToList()
            });
        }

        /// <summary>
        /// Removes every recording with that set id; an unknown id removes none.
        /// </summary>
        public void DeleNewRecording(CameraDeleteRecordingRequest request) => _recordings.RemoveAll(x => x.SetId == request.SetId);

        /// <summary>
        /// The newest entries first: each alarm command sent in demo mode is logged.
        /// </summary>
        public SecurityPanelLogsResponse GetSecurityPanelLogs(int count) =>
            new SecurityPanelLogsResponse { Logs = new PanelLogs { LogDataList = _logs.AsEnumerable().Reverse().Take(count).ToList() } };

        /// <summary>
        /// Hands out the held item itself, so it carries the status that SetSecurityItem last set.
        /// </summary>
        public SecurityItemModel GetSecurityItem() => _securityItem;

        /// <summary>
        /// Takes the dashboard's commands: "arm", "partialArm" and "disarm".
        /// </summary>
        public void SetSecurityItem(SystemStatusRequest request)
        {
            // Every command is logged, known or not, before the switch runs; log ids run 1, 2, 3
            // in order, and the time uses the sortable s pattern, year first.
            _logs.Add(new LogDataList { LogId = _logs.Count + 1, LogMessage = request.Command, LogTime = DateTime.Now.ToString("s"), IconName = request.Command });
            // Any other command leaves the alarm state as it was.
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
