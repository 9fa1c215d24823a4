/*
 * Describes how one QuickActionType may be applied: permanently, temporarily or both, with an
 * optional maximum duration, timing resolution and HeatingSystemTimingMode, each of which may be
 * null.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.Models
{
	public class SystemModeConfiguration
	{
        public SystemModeConfiguration() { }

		public QuickActionType SystemMode { get; set; }

        public Boolean CanBePermanent { get; set; }

        public Boolean CanBeTemporary { get; set; }

        public TimeSpan? MaxDuration { get; set; }
        
		public TimeSpan? TimingResolution { get; set; }

        public HeatingSystemTimingMode? TimingMode { get; set; }
    }
}
