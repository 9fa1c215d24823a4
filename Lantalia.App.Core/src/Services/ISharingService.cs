/*
 * Shares named files under a dialog title, optionally with an attached image.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lantalia.App.Core.Services
{
    public interface ISharingService
    {
        Task Share(Dictionary<string, string> filenames, string sharingDialogTitle, byte[] attachedImage=null);
    }
}
