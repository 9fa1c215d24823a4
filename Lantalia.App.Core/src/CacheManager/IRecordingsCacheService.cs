/*
 * Declares the contract for a cache of camera recordings and pictures: fetching recent recordings
 * per location and user, loading full pictures and thumbnails by name, saving pictures, resolving
 * a picture's stored path, and clearing either store or both.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;

namespace Lantalia.App.Core.CacheManager
{
    public interface IRecordingsCacheService
    {
        Task<ResponseData<CameraRecordingsResponse>> GetLastThreeMonthsOfRecordings(string locationId, string securityUserId, List<Camera> cameras);
        Task<byte[]> GetPictureByName(string name, bool waitForDownload = true, bool savePictureWhenRetrievedFromFile = false);
        Task<byte[]> GetThumbnailPictureByName(string name);
        bool SavePicture(string name, byte[] picture);
        string GetPicturePathByName(string name);
        void ClearCache();
        void ClearRecordings();
        void ClearPictures();
    }
}
