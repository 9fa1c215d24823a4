using RenleTec.WebApi.Models.Responses;
using System;
namespace RenleTec.WebApi.Models.Requests
{
	/// <summary>
	/// Quick action for the whole system; a null next time leaves it with no set end.
	/// </summary>
	public class EvoTouchSystemRequest
	{
        /// <summary>
        /// Quick action applied to the EvoTouch system
        /// </summary>
        public string QuickAction { get; set; }

        /// <summary>
        /// Time of the next quick action switch point
        /// </summary>
        public DateTime? QuickActionNextTime { get; set; }
	}
}
