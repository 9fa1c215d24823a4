namespace RenleTec.WebApi.Models.Responses
{
	/// <summary>
	/// Represents the home/away setpoints. Used for full, or partial 
	/// read/write operations
	/// </summary>
	public class HomeAwaySetPoints
	{
		/// <summary>
		/// Every member is nullable so a partial write can change only the values it sets.
		/// </summary>
		public decimal? HomeHeatSP { get; set; }
		public decimal? HomeCoolSP { get; set; }
		public decimal? AwayHeatSP { get; set; }
		public decimal? AwayCoolSP { get; set; }
		public decimal? SmartHeatSP { get; set; }
		public decimal? SmartCoolSP { get; set; }

		public bool? UseAutoSmart { get; set; }

		/// <summary>
		/// Units applies to all setpoints in this object.
		/// </summary>
		public DisplayedUnits? Units { get; set; }
	}
}
