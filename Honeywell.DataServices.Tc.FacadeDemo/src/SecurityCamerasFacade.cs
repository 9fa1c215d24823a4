/*
 * Serves camera and recording requests from in-process demo data, waiting a fixed 250 or 1000 ms
 * before each reply and always setting the status to Success. Camera lists come from the security
 * demo service and are reordered by the per-location order that the general demo service supplies.
 * Capture and delete requests are passed straight to the security demo service. Batch deletes are
 * split into single-recording requests. No method builds a failure status, so errors reach callers
 * only as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Pictures = Obdalia.Api.Models.Camera.Response.Pictures;
using PictureSet = Obdalia.Api.Models.Camera.Response.PictureSet;
using RecordingsResponse = Honeywell.DataServices.Tc.Facade.Models.Cameras.Response.CameraRecordingsResponse;
using RecordingResponse = Honeywell.DataServices.Tc.Facade.Models.Cameras.Response.CameraRecordingResponse;
using Camera = Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.Camera;
using CameraRecording = Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording;
using ImageItem = Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.ImageItem;
using Utils = Lantalia.DataServices.Utilities.ZoneUtils;

namespace Honeywell.DataServices.Tc.FacadeDemo
{
    public class SecurityCamerasFacade : ISecurityCamerasFacade
    {
        /// <summary>
        /// Supplies the cameras and recordings, and receives every capture and delete request made
        /// through this facade.
        /// </summary>
        private readonly ISecurityDemoService _securityDemoService;
        /// <summary>
        /// Used only for the per-location camera order in GetCameras.
        /// </summary>
        private readonly IDemoService _demoService;

        public SecurityCamerasFacade(
            ISecurityDemoService securityDemoService,
            IDemoService demoService)
        {
            _securityDemoService = securityDemoService;
            _demoService = demoService;
        }

        public async Task<ResponseData<CamerasResponse>> GetCameras(CamerasRequest cameraRequest, SettingsBaseRequest request)
        {
            // The wait comes before any lookup, so the full second elapses even when a later
            // lookup throws.
            await Task.Delay(1000);

            ResponseData<CamerasResponse> responseData = new ResponseData<CamerasResponse>
            {
                Status = ResponseStatus.Success
            };

            List<Camera> cameras = _securityDemoService.GetAllCameras();

            // The location's saved order and the unordered camera list go to the ordering helper,
            // and only its result is placed in the response. The request argument must be
            // non-null, because its LocationId is read here.
            List<Camera> cameraList = Utils.OrderSecuritySettingsListFromIndices(
                _demoService.SecurityCameraOrderForLocations(request.LocationId).SecurityCameraOrder,
                cameras
            );

            responseData.Content = new CamerasResponse
            {
                Cameras = cameraList
            };

            return responseData;
        }

        /// <summary>
        /// Returns every stored recording for all cameras; nothing in the request narrows the
        /// result.
        /// </summary>
        public async Task<ResponseData<RecordingsResponse>> GetRecordings(CameraRecordingsRequest recordingsRequest)
        {
            await Task.Delay(1000);

            return new ResponseData<RecordingsResponse>
            {
                Status = ResponseStatus.Success,
                Content = new RecordingsResponse
                {
                    CameraRecordings = _securityDemoService.GetAllCameraRecordings()
                }
            };
        }

        /// <summary>
        /// Does not read stored recordings. It echoes the first five image names from the request,
        /// each paired with the current local time formatted as two-digit day/month/year, then a
        /// bar, then the 24-hour time, and an empty byte array as the image.
        /// </summary>
        public async Task<ResponseData<RecordingResponse>> GetRecording(CameraRecordingRequest recordingsRequest)
        {
            await Task.Delay(1000);

            return new ResponseData<RecordingResponse>
            {
                Status = ResponseStatus.Success,
                Content = new RecordingResponse
                {
                    Images = new List<ImageItem>
                    {
                        new ImageItem
                        {
                            // Indexes 0 to 4 are read directly, so the request must carry at least
                            // five images; with fewer, the indexing throws before any response is
                            // built.
                            Name = recordingsRequest.Images[0].Name,
                            Date = DateTime.Now.ToString("dd/MM/yyyy | HH:mm:ss"),
                            Image = new byte[] { }
                        },
                        new ImageItem
                        {
                            Name = recordingsRequest.Images[1].Name,
                            Date = DateTime.Now.ToString("dd/MM/yyyy | HH:mm:ss"),
                            Image = new byte[] { }
                        },
                        new ImageItem
                        {
                            Name = recordingsRequest.Images[2].Name,
                            Date = DateTime.Now.ToString("dd/MM/yyyy | HH:mm:ss"),
                            Image = new byte[] { }
                        },
                        new ImageItem
                        {
                            Name = recordingsRequest.Images[3].Name,
                            Date = DateTime.Now.ToString("dd/MM/yyyy | HH:mm:ss"),
                            Image = new byte[] { }
                        },
                        new ImageItem
                        {
                            Name = recordingsRequest.Images[4].Name,
                            Date = DateTime.Now.ToString("dd/MM/yyyy | HH:mm:ss"),
                            Image = new byte[] { }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Hands the whole request to DeleNewRecording. The returned object is a
        /// ResponseData&lt;ResponseBase&gt; with no content, seen by callers only through the
        /// ResponseBase type.
        /// </summary>
        public async Task<ResponseBase> DeleteRecording(CameraDeleteRecordingRequest deleteRecordingRequest)
        {
            await Task.Delay(1000);

            _securityDemoService.DeleNewRecording(deleteRecordingRequest);

            return new ResponseData<ResponseBase>
            {
                Status = ResponseStatus.Success
            };
        }

        /// <summary>
        /// The token is not passed to the delay or to AddNewRecording, so cancelling it neither
        /// shortens the wait nor stops the capture.
        /// </summary>
        public async Task<ResponseBase> CaptureRecording(CameraCaptureRecordingRequest captureRecordingRequest, CancellationToken token)
        {
            await Task.Delay(1000);

            _securityDemoService.AddNewRecording(captureRecordingRequest);

            return new ResponseData<ResponseBase>
            {
                Status = ResponseStatus.Success
            };
        }

        public async Task<ResponseData<CameraResponse>> GetCamera(CameraRequest cameraRequest)
        {
            await Task.Delay(1000);

            ResponseData<CameraResponse> responseData = new ResponseData<CameraResponse>()
            {
                Status = ResponseStatus.Success
            };

            // Matches SerialId against the request's Serial, and the first match wins if serials
            // repeat. With no match, camera is null and the field copy below throws
            // NullReferenceException.
            var camera = _securityDemoService.GetAllCameras().FirstOrDefault(x => x.SerialId == cameraRequest.Serial);

            // Copies the listed fields into a fresh Camera, so the response does not hand out the
            // instance held by the demo service. Any Camera property not listed here keeps its
            // default value.
            responseData.Content = new CameraResponse
            {
                Camera = new Camera()
                {
                    Id = camera.Id,
                    SerialId = camera.SerialId,
                    Name = camera.Name,
                    LatestSetId = camera.LatestSetId,
                    Image = camera.Image,
                    ImageName = camera.ImageName,
                    LastActivityDate = camera.LastActivityDate,
                    ImageGeneratedByAlert = camera.ImageGeneratedByAlert
                }
            };

            return responseData;
        }

        /// <summary>
        /// Each read of this property builds a new Pictures object. Its single set is stamped with
        /// the current local time in the current culture's default format.
        /// </summary>
        private Pictures _getPictures => new Pictures
        {
            // Giving a SetID of 0 will cause the pictures to be the latest one for that camera
            // An offset should not be given in this case, so that it gets out the latest picture

            PictureSet = new List<PictureSet>
            {
                new PictureSet
                {
                    SetId = 0,
                    PirIndex = 0,
                    Label = "Picture 1",
                    ShotDate = DateTime.Now.ToString()
                }
            }
        };

        public async Task<ResponseData<RecordingsResponse>> GetIndividualCameraRecordings(CameraRecordingsRequest cameraRecordingsRequest)
        {
            await Task.Delay(1000);
            ResponseData<RecordingsResponse> responseData = new ResponseData<RecordingsResponse>
            {
                Status = ResponseStatus.Success
            };

            string dateFrom = !cameraRecordingsRequest.DateFrom.HasValue ? string.Empty : cameraRecordingsRequest.DateFrom.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            string dateTo = !cameraRecordingsRequest.DateTo.HasValue ? string.Empty : cameraRecordingsRequest.DateTo.Value.ToString("yyyy-MM-dd hh:mm:ss");

            // The service is queried twice for the same DeviceId: once for the list and once for
            // HasRecordings. HasRecordings is therefore true exactly when that second query yields
            // at least one recording.
            responseData.Content = new RecordingsResponse()
            {
                CameraRecordings = _securityDemoService.GetCameraRecordings(cameraRecordingsRequest.DeviceId),
                HasRecordings = _securityDemoService.GetCameraRecordings(cameraRecordingsRequest.DeviceId).Any()
            };

            return responseData;
        }

        /// <summary>
        /// Uses the same existence test as GetIndividualCameraRecordings but returns an empty list,
        /// so callers learn whether recordings exist without receiving them. The wait is shorter,
        /// 250 ms.
        /// </summary>
        public async Task<ResponseData<RecordingsResponse>> HasRecordings(CameraRecordingsRequest cameraRecordingsRequest)
        {
            await Task.Delay(250);

            return new ResponseData<RecordingsResponse>
            {
                Status = ResponseStatus.Success,
                Content = new RecordingsResponse
                {
                    CameraRecordings = new List<CameraRecording>(),
                    HasRecordings = _securityDemoService.GetCameraRecordings(cameraRecordingsRequest.DeviceId).Any()
                }
            };
        }

        public async Task<ResponseData<CameraDeleteRecordingsResponse>> DeleteRecordings(CameraDeleteRecordingsRequest deleteRecordingsRequest)
        {
            await Task.Delay(1000);

            // Each SetId becomes its own single-recording request carrying the batch's access
            // token and user id, and goes through the same service call as DeleteRecording. For
            // SetIds 4 and 9, two separate delete calls are made in that order. An empty SetIds
            // list deletes nothing but still reports success.
            foreach (int id in deleteRecordingsRequest.SetIds)
            {
                var request = new CameraDeleteRecordingRequest
                {
                    SetId = id,
                    AccessToken = deleteRecordingsRequest.AccessToken,
                    UserId = deleteRecordingsRequest.UserId
                };

                _securityDemoService.DeleNewRecording(request);
            }

            // AllRecordingsDeleted is set to true without checking the deletes. A delete that
            // throws ends the loop and propagates, so this response is never built in that case.
            return new ResponseData<CameraDeleteRecordingsResponse>
            {
                Status = ResponseStatus.Success,
                Content = new CameraDeleteRecordingsResponse
                {
                    AllRecordingsDeleted = true
                }
            };
        }
    }
}
