/*
 * Scales an encoded image to fit inside a bounding box while keeping its aspect ratio, then
 * re-encodes it as JPEG. On null or empty input, or on any failure, the original bytes come back
 * unchanged, and failures are reported to the analytics service.
 */
using System;
using System.IO;
using Android.Graphics;
using Honeywell.AppAnalyticsService;
using MvvmCross.Platform;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Droid.Services
{
    public class ImageResizerService : IImageResizerService
    {
        public byte[] ResizeImage(byte[] imageData, float maxWidth, float maxHeight, float quality)
        {
            if (imageData == null || imageData.Length == 0)
            {
                return imageData;
            }

            try
            {
                using (Bitmap bitmap = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length))
                {
                    // Calculate the scaling factor
                    int imageWidth = bitmap.Width;
                    int imageHeight = bitmap.Height;

                    float imageRatio = (float)imageWidth / imageHeight;
                    float targetRatio = maxWidth / maxHeight;

                    float scaleFactorWidth = maxWidth / imageWidth;
                    float scaleFactorHeight = maxHeight / imageHeight;

                    // Maintain aspect ratio
                    if (imageRatio >= targetRatio)
                    {
                        scaleFactorHeight = scaleFactorWidth;
                    }
                    else
                    {
                        scaleFactorWidth = scaleFactorHeight;
                    }

                    int newWidth = (int)(imageWidth * scaleFactorWidth);
                    int newHeight = (int)(imageHeight * scaleFactorHeight);

                    using (Bitmap resizedBitmap = Bitmap.CreateScaledBitmap(bitmap, newWidth, newHeight, false))
                    {
                        // Compress the bitmap
                        using (MemoryStream compressedImageStream = new MemoryStream())
                        {
                            // quality is expected as a fraction: 0.8 becomes 80, and the cast
                            // truncates toward zero.
                            resizedBitmap.Compress(Bitmap.CompressFormat.Jpeg, (int)(quality * 100),
                                compressedImageStream);
                            return compressedImageStream.ToArray();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Undecodable data makes DecodeByteArray return null, so reading Width throws and
                // the code ends up here too.
                Mvx.Resolve<IAppAnalyticsService>().TrackException(exception);
                return imageData;
            }
        }
    }
}
