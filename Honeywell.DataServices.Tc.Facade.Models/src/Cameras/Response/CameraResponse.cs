/*
 * Wraps a single Camera, which may be null.
 */
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Response
{
    public class CameraResponse
    {
        public Camera Camera { get; set; }
    }
}
