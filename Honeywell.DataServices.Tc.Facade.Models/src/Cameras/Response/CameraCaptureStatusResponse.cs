/*
 * Holds a single Int32 id for a camera capture status.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Response
{
    public class CameraCaptureStatusResponse
    {
        public Int32 id { get; set; }
    }
}
