/*
 * Current quick action state: system device id, the active QuickActionType and its optional next
 * time, the location id, an upgrading flag, and the zones as ZoneItemModel entries.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class QuickActionResponse
    {
        public QuickActionResponse () { }

        public String SystemDeviceId { get; set; }

        public QuickActionType QuickActionType { get; set; }

        public DateTime? QuickActionNextTime { get; set; }

        public String LocationId { get; set; }

		public bool IsUpgrading { get; set; }

		public List<ZoneItemModel> Zones { get; set; }
    }
}
