/*
 * A single flag telling whether every requested recording was deleted; it is false if never set.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Response
{
    public class CameraDeleteRecordingsResponse
    {
        public bool AllRecordingsDeleted { get; set; }
    }
}
