/*
 * Shares one camera image model under a given sharing dialog title, asynchronously.
 */
using System.Threading.Tasks;
using Jallavik.Localisation;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels.Security;
using Xamarin.Essentials;

namespace Lantalia.App.Core.Services
{
    public interface ISharePictureService
    {
        Task SharePicture(string sharingDialogTitle, CameraImageModel image);
    }
}
