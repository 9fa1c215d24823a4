/*
 * Holds a quick action's type, the optional time of its next change, and flags for whether it
 * changed and whether it is active.
 */
namespace Lantalia.DataServices.Facades.Models.Models
{
    using DataServices.Facades.Models.Enums;
    using System;

    public class QuickActionModel
    {
        public QuickActionType QuickAction { get; set; }

        public DateTime? QuickActionNextTime { get; set; }

        public bool HasQuickActionChanged { get; set; }

        public bool IsQuickActionActive { get; set; }
    }
}
