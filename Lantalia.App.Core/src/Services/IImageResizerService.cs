/*
 * Resizes image bytes to fit a maximum width and height at a given quality.
 */
using Xamarin.Essentials;

namespace Lantalia.App.Core.Services
{
    public interface IImageResizerService
    {
        byte[] ResizeImage(byte[] imageData, float maxWidth, float maxHeight, float quality);
    }
}
