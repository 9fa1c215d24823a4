/*
 * Query for recordings: a camera list, a device id, and optional set id, name and date-range
 * filters.
 */
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Honeywell.DataServices.Tc.Facade.Models.General;
using System;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Request
{
    public class CameraRecordingsRequest: AuthorisationRequestBase
    {
        public List<Camera> Cameras { get; set; }
        /// <summary>
        /// DeviceId is a plain int, so an unset value reads 0, while SetId, DateFrom and DateTo are
        /// nullable and can be left null.
        /// </summary>
        public int DeviceId { get; set; }
        public int? SetId { get; set; }
        public string Name { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
    }
}
