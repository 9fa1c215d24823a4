/*
 * Holds one cached camera recordings response with two timestamps, one for when it was cached and
 * one for last activity.
 */
using System;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;

namespace Lantalia.App.Core.CacheManager
{
    class CachedDataLocation
    {
        public DateTime LastActivityDate { get; set; }
        public DateTime DataCachedDate { get; set; }
        public ResponseData<CameraRecordingsResponse> Response { get; set; }
    }
}
