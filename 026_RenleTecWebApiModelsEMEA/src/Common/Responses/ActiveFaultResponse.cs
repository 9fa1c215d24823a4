using System;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
	/// <summary>
	/// Names a fault kind and when it began.
	/// </summary>
	public class ActiveFaultResponse
	{
		public ActiveFaultResponse() {}

		/// <summary>
		/// The type of the fault that applies
		/// </summary>
		public Enums.FaultType FaultType { get; set; }

		/// <summary>
		/// The time since which this fault applies
		/// </summary>
		public DateTime Since { get; set; }
	}
}
