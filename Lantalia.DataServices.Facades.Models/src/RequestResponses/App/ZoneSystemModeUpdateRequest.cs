/*
 * Request to change one zone's QuickActionType mode, with an optional end time and an optional
 * permanent flag; both are nullable, so either can be left out.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class ZoneSystemModeUpdateRequest : AuthorisationTokenBase
    {
        public ZoneSystemModeUpdateRequest() { }

        public string ZoneId { get; set; }

        public QuickActionType SystemMode { get; set; }

        public DateTime? TimeUntil { get; set; }

        public bool? IsPermanent { get; set; }
    }
}
