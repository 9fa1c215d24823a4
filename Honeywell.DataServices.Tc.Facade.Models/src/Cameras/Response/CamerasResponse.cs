/*
 * Wraps a list of Camera entries, each carrying its latest image bytes.
 */
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Response
{
    public class CamerasResponse
    {
        public List<Camera> Cameras { get; set; }
    }
}
