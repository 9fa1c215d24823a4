/*
 * Saves image bytes to the device's public Pictures collection and reports the outcome through
 * optional callbacks. Save checks the storage write permission, then uses a MediaStore insert on
 * API level 29 and above or a direct file write plus media scan broadcast below it. Failures in
 * either path are tracked and turned into the fail callback, so Save itself does not throw.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Graphics;
using Environment = Android.OS.Environment;
using Uri = Android.Net.Uri;
using System.IO;
using Honeywell.AppAnalyticsService;
using static Android.Provider.MediaStore.MediaColumns;
using static Android.Provider.MediaStore;
using Java.IO;

namespace Lantalia.App.Droid.Services
{
    public class SavePictureService : ISavePictureService
    {
        private readonly IAppAnalyticsService _appAnalyticsService;

        public SavePictureService(IAppAnalyticsService appAnalyticsService)
        {
            _appAnalyticsService = appAnalyticsService;
        }

        public void Save(string fileName, byte[] fileContents, System.Action successAction = null, System.Action failAction = null, System.Action permissionAction = null)
        {
            var context = Android.App.Application.Context;

            // Without permission only permissionAction runs; neither success nor failure is
            // reported.
            if (context.CheckCallingOrSelfPermission(Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                permissionAction?.Invoke();
                return;
            }

            try
            {
                if ((int)Build.VERSION.SdkInt >= 29)
                {
                    SaveToGalleryWithMediaStore(fileName, fileContents, context);
                }
                else
                {
                    SaveToGalleryWithScanner(fileName, fileContents, context);
                }

                // Runs only after the chosen save path returns without throwing.
                successAction?.Invoke();
            }
            catch (Exception e)
            {
                _appAnalyticsService.TrackException(e);
                failAction?.Invoke();
            }
        }

        /// <summary>
        /// Registers a new image entry under Pictures and writes the picture into its output
        /// stream.
        /// </summary>
        private void SaveToGalleryWithMediaStore(string fileName, byte[] fileContents, Context context)
        {
            var contentValues = new ContentValues();
            contentValues.Put(DisplayName, fileName);
            contentValues.Put(MimeType, "image/jpeg");
            contentValues.Put(DateModified, CalculateLastModifiedTime());
            contentValues.Put(RelativePath, Environment.DirectoryPictures);

            var contentResolver = context.ContentResolver;
            var imageUri = contentResolver.Insert(Images.Media.ExternalContentUri, contentValues);
            System.IO.Stream fileStream = null;
            try
            {
                var newFileContents = fileContents.Concat(new byte[] { 217 }).ToArray(); // If the byte[] is messed up the magic number needs to be on its own at the end  
                fileStream = contentResolver.OpenOutputStream(imageUri);

                // The bytes are decoded and re-compressed as JPEG at quality 100, so the stored
                // file is a new encoding rather than the original bytes.
                using var image = BitmapFactory.DecodeByteArray(newFileContents, 0, newFileContents.Length);
                image.Compress(Bitmap.CompressFormat.Jpeg, 100, fileStream);
            }
            finally
            {
                // Closed even when decoding or compression throws; the exception still reaches
                // Save.
                fileStream?.Close();
            }
        }

        /// <summary>
        /// Writes the original bytes unchanged to the public Pictures directory; an existing file
        /// with the same name is overwritten.
        /// </summary>
        private void SaveToGalleryWithScanner(string fileName, byte[] fileContents, Context context)
        {
            var picturesDirPath = Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures).AbsolutePath;

            var path = Path.Combine(picturesDirPath, fileName);
            // Creates the directory if needed and does nothing when it already exists.
            Directory.CreateDirectory(picturesDirPath);
            System.IO.File.WriteAllBytes(path, fileContents);
            var image = new Java.IO.File(path);
            image.SetLastModified(CalculateLastModifiedTime());

            var uri = Uri.FromFile(image);
            // Asks the media scanner to index the new file so it shows up in the device's media
            // collection.
            var intent = new Intent(Intent.ActionMediaScannerScanFile);
            intent.SetData(uri);
            context.SendBroadcast(intent);
        }

        /// <summary>
        /// Milliseconds from 1970-01-01 to the current local time, e.g. exactly one day later gives
        /// 86,400,000.
        /// </summary>
        private long CalculateLastModifiedTime()
        {
            var span = DateTime.Now - DateTime.Parse("1970-01-01");
            span = TimeSpan.Parse(span.ToString());
            return Convert.ToInt64(span.TotalMilliseconds);
        }
    }
}
