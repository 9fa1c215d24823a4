/*
 * Exported, transparent share target for images. It reads the shared image's bytes through the
 * content resolver and passes them to `ISavePictureService`. The service reports success or
 * failure through callbacks that toast and finish, or asks for write permission. A granted
 * permission replays the original intent; a denial toasts and finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Droid.Services;
using Honeywell.AppAnalyticsService;
using Uri = Android.Net.Uri;

namespace Lantalia.App.Droid
{
    [Activity(Name = "lantalia.app.droid.SaveImageActivity", Label = "Save image to device",
        Theme = "@style/Theme.Transparent", NoHistory = true, ExcludeFromRecents = true, Exported = true)]
    [IntentFilter(new[] { Intent.ActionSend }, Categories = new[] { Intent.CategoryDefault }, DataMimeType = "image/*")]
    public class SaveImageActivity : Activity, ActivityCompat.IOnRequestPermissionsResultCallback
    {
        // Matched in `OnRequestPermissionsResult` to recognise this activity's own request.
        private const int RequestPermissionId = 0;

        // Only one permission is requested, so only the first grant result is checked.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            //Check if the permission we requested was actually the one returned
            if(requestCode == RequestPermissionId)
            {
                //If we were granted permission to do the buiness
                if (grantResults != null && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    HandleSendImage(Intent);
                }
                else
                {
                    var toastMessage = LocalStrings.SaveImagePermissionMissingMessage;
                    Toast.MakeText(this, toastMessage, ToastLength.Long).Show();
                    Finish();
                }
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The activity can be launched directly from another app's share sheet, so MvvmCross
            // setup is ensured before any `Mvx.Resolve` call.
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext)?.EnsureInitialized();

            base.OnCreate(savedInstanceState);
            HandleSendImage(Intent);
        }

        private void HandleSendImage(Intent intent)
        {
            try
            {
                // An intent without a MIME type or without a stream URI saves nothing.
                if (!string.IsNullOrEmpty(intent.Type))
                {
                    var imageUri = (Uri) intent.GetParcelableExtra(Intent.ExtraStream);
                    if (imageUri != null)
                    {
                        var imageBytes = GetByteArray(imageUri);
                        // The name uses a two-digit year, month, day, 12-hour hour, minutes and
                        // seconds, with no AM/PM marker.
                        var imageName = $"CapturedImage_{DateTime.Now.ToString("yy_MM_dd_hh_mm_ss")}.jpg";
                        var success = LocalStrings.SaveImageSuccessMessage;
                        var failure = LocalStrings.SaveImageFailureMessage;
                        // The save service chooses which callback to run; each outcome callback
                        // finishes the activity.
                        Mvx.Resolve<ISavePictureService>().Save(imageName, imageBytes,
                            () => { CreateToast(success); Finish(); },
                            () => { CreateToast(failure); Finish(); },
                            AskForWritePermission);
                    }
                }
            }
            catch (Exception e)
            {
                var appAnalytics = Mvx.Resolve<IAppAnalyticsService>();
                appAnalytics.TrackException(e);

                CreateToast(LocalStrings.SaveImageFailureMessage);
                Finish();
            }

        }

        private void CreateToast(string message)
        {
            Toast.MakeText(this, message, ToastLength.Short).Show();
        }


        private void AskForWritePermission()
        {
            var wantedPermissions = new List<string>
            {
                Android.Manifest.Permission.WriteExternalStorage
            };

            //Fire off the permission request (no need for Try/Catch here, if the permission fails either our check will succeed anyway, or the questions will simply get asked again)
            ActivityCompat.RequestPermissions(this, wantedPermissions.ToArray(), RequestPermissionId);
        }

        // Copies the whole content stream into memory, so the full image is held as one array.
        private byte[] GetByteArray(Uri uri)
        {
            byte[] bytes;
            using (var input = ContentResolver.OpenInputStream(uri))
            {
                var ms = new MemoryStream();
                input.CopyTo(ms);
                input.Flush();
                bytes = ms.ToArray();
            }

            return bytes;
        }
    }
}
