/*
 * Shares a cached camera picture through the platform share sheet. It looks up the file path by
 * image name in the recordings cache. If no path is found, it saves the image under that name and
 * looks the path up again. If the save fails, it shows an error alert and returns without sharing.
 */
using System;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using Jallavik.Plugin.Alert.Abstractions;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Core.Resources.LocalStrings;
using Xamarin.Essentials.Interfaces;

namespace Lantalia.App.Core.Services
{
    public class SharePictureService : ISharePictureService
    {
        private readonly IShare _share;
        private readonly Jallavik.Plugin.Alert.Abstractions.IAlert _alert;
        private readonly IRecordingsCacheService _recordingsCacheService;

        public SharePictureService(IShare share, Jallavik.Plugin.Alert.Abstractions.IAlert alert, IRecordingsCacheService recordingsCacheService)
        {
            _share = share;
            _alert = alert;
            _recordingsCacheService = recordingsCacheService;
        }

        public async Task SharePicture(string sharingDialogTitle, CameraImageModel image)
        {
            var filePath = _recordingsCacheService.GetPicturePathByName(image.Name);
            
            // in the unlikely event the file doesn't exist from removing image from memory/cache, create it again
            if(string.IsNullOrEmpty(filePath))
            {
                // Recreates the cache entry from the image held by the model, so the model must
                // still carry its Image here.
                var success = _recordingsCacheService.SavePicture(image.Name, image.Image);

                if (!success)
                {
                    await _alert.ShowAsync(LocalStrings.GenericErrorUpdating, LocalStrings.SaveImageFailureMessage, LocalStrings.GenericOK);
                    return;
                }

                filePath = _recordingsCacheService.GetPicturePathByName(image.Name);
            }

            // A file path is shared rather than the image data, so the file must exist at this
            // point. The dialog title comes from the caller.
            await _share.RequestAsync(new Xamarin.Essentials.ShareFileRequest()
            {
                Title = sharingDialogTitle,
                File = new Xamarin.Essentials.ShareFile(filePath)
            });
        }
    }
}
