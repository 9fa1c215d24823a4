/*
 * Shares a camera image through the Android share sheet. The bytes are written to a fixed file in
 * the cache directory, exposed through a FileProvider content URI, and handed to a chooser built
 * around a send intent.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.Core.Content;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Security;
using File = Java.IO.File;

namespace Lantalia.App.Droid.Services
{
    public class DroidSharePictureService : ISharePictureService
    {
        public async Task SharePicture(string sharingDialogTitle, CameraImageModel image)
        {
            var context = Application.Context;

            // Save image in cache
            var path = Path.Combine(context.CacheDir.AbsolutePath, "share_picture");
            // Every call reuses the same file name, so each share overwrites the previous picture.
            var filePath = Path.Combine(path, "share_picture.jpg");
            Directory.CreateDirectory(path);
            await System.IO.File.WriteAllBytesAsync(filePath, image.Image);

            // FileProvider
            File imagePath = new File(filePath);
            var authority = context.GetString(Resource.String.file_provider_authority);
            var uri = FileProvider.GetUriForFile(context, authority, imagePath);

            // create the sharing intent
            var intent = new Intent(Intent.ActionSend);
            // Lets the receiving app read the content URI without needing file access of its own.
            intent.AddFlags(ActivityFlags.GrantReadUriPermission);
            intent.SetDataAndType(uri, context.ContentResolver.GetType(uri));
            intent.PutExtra(Intent.ExtraStream, uri);

            // create the chooser
            intent = Intent.CreateChooser(intent, sharingDialogTitle);
            // Required because the chooser is started from the application context rather than
            // from an activity.
            intent.AddFlags(ActivityFlags.NewTask);

            // start the chooser
            context.StartActivity(intent);
        }
    }
}
