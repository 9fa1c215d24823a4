/*
 * Caches camera recording lists in one JSON file keyed by location and security user, and caches
 * pictures plus 160 by 88 thumbnails as image files, calling the server only when the cache is
 * stale or missing. GetLastThreeMonthsOfRecordings reads the cached entry and reuses it if it is
 * under an hour old and the newest camera activity date is unchanged. Otherwise it queries from
 * the cached activity date onward, merges the results by set id and writes them back. Pictures
 * come from file first, then from the API under a shared static download counter, with up to three
 * attempts and growing timeouts. While demo mode is active, the recordings cache is neither read
 * nor written and pictures are not saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;
using Newtonsoft.Json;
using Jallavik.LocalDataStore;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;
using Lantalia.DataServices.Facades.Interfaces;
using Obdalia.ApiWrapper;

namespace Lantalia.App.Core.CacheManager
{
    public class RecordingsCacheService : IRecordingsCacheService
    {
        /// <summary>
        /// Guards the increments and decrements of _simultaneousDownloads; it is static, so every
        /// instance shares the same lock.
        /// </summary>
        private static readonly object SimultaneousDownloadsLock = new object();
        /// <summary>
        /// Name of the single JSON file that holds every location's cached recordings, inside the
        /// recordings data folder.
        /// </summary>
        private static readonly string RecordingsFileName = "cameraRecordingsCache";
        /// <summary>
        /// Count of picture downloads in flight across all instances; volatile so the unlocked wait
        /// loop in TryGetPictureByName reads the current value.
        /// </summary>
        private static volatile int _simultaneousDownloads = 0;
        /// <summary>
        /// Static but assigned in each constructor call, so all instances consult the detector from
        /// the most recently constructed one.
        /// </summary>
        private static IDemoDetectorService _demoDetector;
        private readonly IAppAnalyticsService _appAnalyticsService;
        private readonly ISecurityCamerasFacade _securityCamerasFacade;
        private readonly ILocalDataStore _localDataStore;
        private readonly ILocationSettings _locationSettings;
        private readonly ICoreConfigSettingsService _coreConfigSettings;
        private readonly IImageResizerService _imageResizer;
        private readonly ITcPicturesApi _pictureApi;
        private readonly ILocalFileManagerService _localFileManagerService;

        /// <summary>
        /// Stores the dependencies, then makes sure the recordings file exists with an empty data
        /// set, because SaveRecordingsResponseToCache only updates a file that already exists and
        /// is non-empty.
        /// </summary>
        public RecordingsCacheService(
            ISecurityCamerasFacade securityCamerasFacade,
            ILocalDataStore localDataStore,
            ILocationSettings locationSettings,
            ICoreConfigSettingsService coreConfigSettings,
            IImageResizerService imageResizer,
            ITcPicturesApi tcPicturesApi,
            IDemoDetectorService demoDetector,
            ILocalFileManagerService localFileManagerService,
            IAppAnalyticsService appAnalyticsService)
        {
            _securityCamerasFacade = securityCamerasFacade;
            _localDataStore = localDataStore;
            _locationSettings = locationSettings;
            _coreConfigSettings = coreConfigSettings;
            _imageResizer = imageResizer;
            _pictureApi = tcPicturesApi;
            _demoDetector = demoDetector;
            _localFileManagerService = localFileManagerService;
            _appAnalyticsService = appAnalyticsService;
            GenerateBlankCachedDataSetIfEmpty();
        }

        /// <summary>
        /// Starts as an Error response with no content; a failed API call leaves it that way and
        /// leaves the cache untouched, while a fresh cache hit or a successful fetch replaces it.
        /// </summary>
        public async Task<ResponseData<CameraRecordingsResponse>> GetLastThreeMonthsOfRecordings(string locationId, string securityUserId, List<Camera> cameras)
        {
            ResponseData<CameraRecordingsResponse> response = new ResponseData<CameraRecordingsResponse>
            {
                Status = ResponseStatus.Error
            };
            // MinValue means no camera reported any activity; that case skips both cache and API
            // and returns Success with no content.
            DateTime currentLastActivityDate = GetLastActivityDate(cameras);
            if (currentLastActivityDate > DateTime.MinValue)
            {
                // Each location and security user pair gets its own cache entry; for example,
                // location "12" and user "7" give the key "12_7".
                string cacheKey = locationId + "_" + securityUserId;
                DateTime? lastActivityDate = null;
                DateTime? cacheDate = null;
                // In demo mode the cache is skipped and lastActivityDate stays null, so the API is
                // asked for the full three months.
                ResponseData<CameraRecordingsResponse> storedRecordingsResponse = _demoDetector.IsDemoActive() ? null : GetRecordingsResponseFromCache(cacheKey, out lastActivityDate, out cacheDate);

                // If we last cached date less than an hour ago and last activity date is the same on server side we'll use the cache.
                if (cacheDate.HasValue && (DateTime.Now.AddHours(-1.0d) < cacheDate) && storedRecordingsResponse != null && lastActivityDate.HasValue && (lastActivityDate == currentLastActivityDate))
                {
                    response = storedRecordingsResponse;
                }
                else
                {
                    // Passing the cached activity date narrows the request to recordings since
                    // that date; older recordings come from storedRecordingsResponse during the
                    // merge.
                    ResponseData<CameraRecordingsResponse> recordingsFromApiResponse = await RetrieveThreeMonthsOfRecodingsResponseFromApi(cameras, lastActivityDate);
                    if (recordingsFromApiResponse.Status == ResponseStatus.Success)
                    {
                        CombineCacheAndApiResponse(ref response, storedRecordingsResponse, recordingsFromApiResponse);
                        // Stores the newest camera activity date, not the cached one, so the next
                        // call compares against what the server reported this time.
                        SaveRecordingsResponseToCache(cacheKey, response, currentLastActivityDate);
                    }
                }
            }
            else
            {
                response.Status = ResponseStatus.Success;
            }
            return response;
        }

        /// <summary>
        /// Returns the latest LastActivityDate among the cameras, or DateTime.MinValue when the
        /// list is empty or no camera has a date; a null list throws on Count.
        /// </summary>
        private static DateTime GetLastActivityDate(List<Camera> cameras)
        {
            DateTime lastActivityDate = DateTime.MinValue;
            for (int cameraIndex = 0; cameraIndex < cameras.Count; cameraIndex++)
            {
                if (cameras[cameraIndex].LastActivityDate.HasValue && cameras[cameraIndex].LastActivityDate.HasValue && cameras[cameraIndex].LastActivityDate.Value > lastActivityDate)
                {
                    lastActivityDate = cameras[cameraIndex].LastActivityDate.Value;
                }
            }
            return lastActivityDate;
        }

        /// <summary>
        /// Merges cached and fetched recordings, keeping the first recording seen for each SetId.
        /// Cached items are added first, so a cached recording wins over an API recording with the
        /// same SetId. The API response object itself becomes the result, so its status and other
        /// fields carry over.
        /// </summary>
        private static void CombineCacheAndApiResponse(ref ResponseData<CameraRecordingsResponse> combinedResponse, ResponseData<CameraRecordingsResponse> storedRecordingsResponse, ResponseData<CameraRecordingsResponse> recordingsFromApiResponse)
        {
            List<CameraRecording> storedRecordings = storedRecordingsResponse?.Content?.CameraRecordings;
            List<CameraRecording> recordingsFromApi = recordingsFromApiResponse?.Content?.CameraRecordings;
            List<CameraRecording> combinedRecordings = new List<CameraRecording>();
            if (storedRecordings != null)
            {
                combinedRecordings.AddRange(storedRecordings);
            }
            if (recordingsFromApi != null)
            {
                combinedRecordings.AddRange(recordingsFromApi);
            }
            // For example, cached {set 1} and API {set 1, set 2} give the cached set 1 item
            // followed by the API set 2 item.
            combinedRecordings = combinedRecordings.GroupBy(r => r.SetId).Select(g => g.First()).ToList();
            combinedResponse = recordingsFromApiResponse;  // ensure we keep status.
            // A successful API response may carry null Content, so an empty container is created
            // before the merged list is assigned.
            combinedResponse.Content = combinedResponse.Content ?? new CameraRecordingsResponse();
            combinedResponse.Content.CameraRecordings = combinedRecordings;
        }

        /// <summary>
        /// Builds a request that runs from midnight three months back until now, or from the cached
        /// last activity date when that date is later.
        /// </summary>
        private async Task<ResponseData<CameraRecordingsResponse>> RetrieveThreeMonthsOfRecodingsResponseFromApi(List<Camera> cameras, DateTime? cachedLastActivityDate)
        {
            DateTime currentDateTime = DateTime.Now;
            // Drops sub-second precision from the current time before it is used as the request
            // end.
            currentDateTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, currentDateTime.Hour, currentDateTime.Minute, currentDateTime.Second);
            DateTime threeMonthsAgoDateTime = currentDateTime.AddMonths(-3);
            // The start is midnight on the same day three months back; AddMonths clamps to the
            // month's last day when that day does not exist.
            DateTime fromDateTime = new DateTime(threeMonthsAgoDateTime.Year, threeMonthsAgoDateTime.Month, threeMonthsAgoDateTime.Day, 0, 0, 0);
            // A null cached date, or one older than the three-month window, is ignored, so the
            // window never reaches past three months.
            if (cachedLastActivityDate != null && cachedLastActivityDate >= fromDateTime)
            {
                fromDateTime = cachedLastActivityDate.Value;
            }

            CameraRecordingsRequest recordingsRequest = new CameraRecordingsRequest
            {
                AccessToken = _coreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                Cameras = cameras,
                DateFrom = fromDateTime,
                DateTo = currentDateTime
            };

            ResponseData<CameraRecordingsResponse> recordingsFromApiResponse = await _securityCamerasFacade.GetRecordings(recordingsRequest);
            return recordingsFromApiResponse;
        }

        /// <summary>
        /// Reads this key's entry from the shared recordings file. The outputs stay null when demo
        /// mode is active, the file is missing or empty, or the key is absent.
        /// </summary>
        private ResponseData<CameraRecordingsResponse> GetRecordingsResponseFromCache(string cacheKey, out DateTime? lastActivityDate, out DateTime? cacheDate)
        {
            ResponseData<CameraRecordingsResponse> storedRecordingsResponse = null;
            lastActivityDate = null;
            cacheDate = null;
            if (!_demoDetector.IsDemoActive())
            {
                string path = Path.Combine("SecuritryRecordingsData", RecordingsFileName);
                if (_localFileManagerService.FileExists(path))
                {
                    string cachedDataSetJson = _localFileManagerService.ReadTextFile(path);
                    if (string.IsNullOrEmpty(cachedDataSetJson) == false)
                    {
                        try
                        {
                            // A parse failure, or a null result whose CachedDataLocations is then
                            // read, throws into the catch below.
                            CachedDataSet cachedDataSet = JsonConvert.DeserializeObject<CachedDataSet>(cachedDataSetJson);
                            if (cachedDataSet.CachedDataLocations.ContainsKey(cacheKey))
                            {
                                cachedDataSet.CachedDataLocations.TryGetValue(cacheKey, out CachedDataLocation cachedDataLocation);
                                lastActivityDate = cachedDataLocation?.LastActivityDate;
                                cacheDate = cachedDataLocation?.DataCachedDate;
                                storedRecordingsResponse = cachedDataLocation?.Response;
                            }
                        }
                        catch (Exception ex)
                        {
                            _appAnalyticsService.TrackException(ex);
                            lastActivityDate = null;
                            cacheDate = null;
                            storedRecordingsResponse = null;
                            // Replaces the unreadable file with a blank one so later saves work.
                            ClearRecordings();
                        }
                    }
                }
            }
            return storedRecordingsResponse;
        }

        /// <summary>
        /// Replaces this key's entry in the shared file with the response, the activity date and
        /// the current time as cache date. It does nothing in demo mode, for a non-success or
        /// contentless response, or when the file is missing or empty, and any exception is only
        /// tracked.
        /// </summary>
        private void SaveRecordingsResponseToCache(string cacheKey, ResponseData<CameraRecordingsResponse> response, DateTime lastActivityDate)
        {
            if (!_demoDetector.IsDemoActive())
            {
                try
                {
                    if (response.Status == ResponseStatus.Success && response.Content != null)
                    {
                        string path = Path.Combine("SecuritryRecordingsData", RecordingsFileName);
                        if (_localFileManagerService.FileExists(path))
                        {
                            string cachedDataSetJson = _localFileManagerService.ReadTextFile(path);
                            if (string.IsNullOrEmpty(cachedDataSetJson) == false)
                            {
                                // The whole file is read and rewritten, so entries for other
                                // location and user keys are kept.
                                CachedDataSet cachedDataSet = JsonConvert.DeserializeObject<CachedDataSet>(cachedDataSetJson);
                                if (cachedDataSet.CachedDataLocations.ContainsKey(cacheKey))
                                {
                                    // Removed first so the Add below never meets an existing key.
                                    cachedDataSet.CachedDataLocations.Remove(cacheKey);
                                }
                                CachedDataLocation cachedDataLocation = new CachedDataLocation
                                {
                                    LastActivityDate = lastActivityDate,
                                    DataCachedDate = DateTime.Now,
                                    Response = response
                                };
                                cachedDataSet.CachedDataLocations.Add(cacheKey, cachedDataLocation);
                                var updateSerializeObject = JsonConvert.SerializeObject(cachedDataSet);
                                if (_localFileManagerService.TryWriteFile("SecuritryRecordingsData", RecordingsFileName, updateSerializeObject))
                                {
                                    LoggerHelper.Debug("Saved file successfully '" + RecordingsFileName + "'");
                                }
                                else
                                {
                                    LoggerHelper.Debug("Failed to save file '" + RecordingsFileName + "'");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _appAnalyticsService.TrackException(ex);
                }
            }
        }

        /// <summary>
        /// Tries up to three times until a non-empty picture comes back, with timeouts of 5, 10 and
        /// 15 seconds; if every attempt fails it returns null or an empty array.
        /// </summary>
        public async Task<byte[]> GetPictureByName(string name, bool waitForDownload = true, bool savePictureWhenRetrievedFromFile = false)
        {
            byte[] picture = null;
            var downloadAttempts = 0;
            while ((picture == null || picture.Length == 0) && downloadAttempts < 3)
            {
                downloadAttempts++;
                int timeoutInSeconds = 5 * downloadAttempts;
                picture = await TryGetPictureByName(name, waitForDownload, savePictureWhenRetrievedFromFile, timeoutInSeconds);
            }
            return picture;
        }

        private byte[] GetPictureFromFileByName(string name)
        {
            string path = PathToPicture(name);
            return _localFileManagerService.ReadImageFile(path);
        }

        private async Task<byte[]> TryGetPictureByName(string name, bool waitForDownload, bool savePictureWhenRetrievedFromFile, int timeoutInSeconds)
        {
            // An empty array read from file counts as found here, so no download is attempted for
            // that attempt.
            byte[] picture = _demoDetector.IsDemoActive() ? null : GetPictureFromFileByName(name);
            if (picture != null)
            {
                if (savePictureWhenRetrievedFromFile)
                {
                    SavePicture(name, picture);
                }
            }
            else
            {
                // Waits in two-second steps while more than three downloads are counted; with
                // waitForDownload false the download starts at once.
                while (waitForDownload && _simultaneousDownloads > 3)  // only 3 downloads allowed at any one time. Wait for download to finish to not DoS the server.
                {
                    await Task.Delay(TimeSpan.FromSeconds(2));
                }
                // Records whether this call incremented the counter, so finally decrements only
                // what was added.
                var incrementedSimultaneousDownloads = false;
                try
                {
                    lock (SimultaneousDownloadsLock)
                    {
                        incrementedSimultaneousDownloads = true;
                        _simultaneousDownloads++;
                    }
                    Task timeoutTask = Task.Delay(TimeSpan.FromSeconds(timeoutInSeconds)); // Long enough to give the picture a chance to come back on a slow mobile connection.
                    // On timeout the download task keeps running and may still save the picture to
                    // file when it finishes, so a later attempt can read it from there.
                    Task<byte[]> pictureDownloadTask = Task.Run(async () => await TryGetPictureFromApi(name));
                    Task result = await Task.WhenAny(timeoutTask, pictureDownloadTask);
                    if (result == pictureDownloadTask)
                    {
                        // A faulted or cancelled download leaves picture null, which makes
                        // GetPictureByName retry.
                        if (pictureDownloadTask.IsCompleted && !pictureDownloadTask.IsFaulted && !pictureDownloadTask.IsCanceled)
                        {
                            picture = pictureDownloadTask.Result;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _appAnalyticsService.TrackException(ex);
                    // Eat the exception and carry on.
                }
                finally
                {
                    if (incrementedSimultaneousDownloads)
                    {
                        lock (SimultaneousDownloadsLock)
                        {
                            _simultaneousDownloads--;
                        }
                    }
                }
            }
            return picture;
        }

        /// <summary>
        /// Uses the in-memory token, falling back to the stored credentials for the current
        /// location. Only a 200 response yields bytes, and those are also saved along with a
        /// thumbnail.
        /// </summary>
        private async Task<byte[]> TryGetPictureFromApi(string name)
        {
            byte[] picture = null;
            string securityAccessToken = _coreConfigSettings.CurrentLocationSecurityAccessTokenInMemory ?? _localDataStore.GetStoredLocationSecurityCredentials(_locationSettings.CurrentLocationID)["securityaccesstoken"];
            if (securityAccessToken != null)
            {
                try
                {
                    var apiResult = await _pictureApi.GetPictureByNameAsync(securityAccessToken, name);
                    if (apiResult.StatusCode == 200)
                    {
                        picture = apiResult.RawBytes;
                        SavePicture(name, picture);
                    }
                }
                catch (Exception ex)
                {
                    _appAnalyticsService.TrackException(ex);
                }
            }
            return picture;
        }

        /// <summary>
        /// Serves the stored thumbnail if one exists. Otherwise it fetches the full picture from
        /// file or by download and resizes it, falling back to the full picture when resizing
        /// fails. A thumbnail made here is not written to file, though a download inside
        /// GetPictureByName saves one.
        /// </summary>
        public async Task<byte[]> GetThumbnailPictureByName(string name)
        {
            // This read runs even in demo mode, unlike the full-size read in TryGetPictureByName.
            byte[] thumbnailPicture = GetPictureFromFileByName("thumb-" + name);
            if (thumbnailPicture == null)
            {
                byte[] picture = await GetPictureByName(name);
                if (picture != null)
                {
                    thumbnailPicture = CreateThumbnailPicture(picture);
                    thumbnailPicture = thumbnailPicture ?? picture;
                }
            }
            return thumbnailPicture;
        }

        /// <summary>
        /// Writes the picture and a thumbnail named with the thumb- prefix. The result reflects
        /// only the full-size write, so a failed thumbnail still returns true. In demo mode nothing
        /// is written and true is returned; a null picture returns false.
        /// </summary>
        public bool SavePicture(string name, byte[] picture)
        {
            var success = false;
            if (picture != null)
            {
                if (!_demoDetector.IsDemoActive())
                {
                    success = _localFileManagerService.TryWriteImageFile("SecuritryRecordingsImages", name, picture);
                    // Now save a thumbnail
                    byte[] thumbnailPicture = CreateThumbnailPicture(picture);
                    if (thumbnailPicture != null)
                    {
                        _localFileManagerService.TryWriteImageFile("SecuritryRecordingsImages", "thumb-" + name, thumbnailPicture);
                    }
                }
                else
                {
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Resizes to fit 160 by 88 at quality 0.7 and returns null instead of throwing, so callers
        /// can fall back to the original.
        /// </summary>
        private byte[] CreateThumbnailPicture(byte[] originalPicture)
        {
            byte[] thumbnailPicture = null;
            try
            {
                thumbnailPicture = _imageResizer.ResizeImage(originalPicture, 160, 88, 0.7f);
            }
            catch (Exception ex)
            {
                _appAnalyticsService.TrackException(ex);
                thumbnailPicture = null;
            }
            return thumbnailPicture;
        }

        private string PathToPicture(string name)
        {
            return Path.Combine("SecuritryRecordingsImages", name);
        }

        /// <summary>
        /// Returns the platform path of a stored full-size picture, or an empty string for an empty
        /// name or a missing file.
        /// </summary>
        public string GetPicturePathByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            string path = PathToPicture(name);
            if (_localFileManagerService.FileExists(path))
            {
                return _localFileManagerService.NativePath(path);
            }
            return string.Empty;
        }

        public void ClearCache()
        {
            ClearRecordings();
            ClearPictures();
        }

        /// <summary>
        /// Deletes the shared recordings file, dropping every location's entry, then recreates it
        /// empty so later saves keep working.
        /// </summary>
        public void ClearRecordings()
        {
            string path = Path.Combine("SecuritryRecordingsData", RecordingsFileName);
            if (_localFileManagerService.FileExists(path))
            {
                _localFileManagerService.DeleteFile(path);
            }
            GenerateBlankCachedDataSetIfEmpty();
        }

        /// <summary>
        /// Removes all stored pictures and thumbnails in one recursive folder delete.
        /// </summary>
        public void ClearPictures()
        {
            string folder = Path.Combine("SecuritryRecordingsImages");
            if (_localFileManagerService.FolderExists(folder))
            {
                _localFileManagerService.DeleteFolder(folder, recursive: true);
            }
        }

        /// <summary>
        /// Writes a serialised empty CachedDataSet only when no recordings file exists; an existing
        /// file is left as it is.
        /// </summary>
        private void GenerateBlankCachedDataSetIfEmpty()
        {
            string path = Path.Combine("SecuritryRecordingsData", RecordingsFileName);
            if (!_localFileManagerService.FileExists(path))
            {
                var cachedDataSet = new CachedDataSet();
                var contents = JsonConvert.SerializeObject(cachedDataSet);
                if (_localFileManagerService.TryWriteFile("SecuritryRecordingsData", RecordingsFileName, contents))
                {
                    LoggerHelper.Debug("Saved file successfully '" + RecordingsFileName + "'");
                }
                else
                {
                    LoggerHelper.Debug("Failed to save file '" + RecordingsFileName + "'");
                }
            }
        }
    }
}
