namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    /// <summary>
    /// Minimal zone entry; IsHotWater defaults to false, so a zone counts as heating unless it is
    /// flagged.
    /// </summary>
    public class ZoneResponse
    {
        /// <summary>
        /// Id of the zone.
        /// </summary>           
        public string Id { get; set; }

        /// <summary>
        /// Name of the zone.
        /// </summary>       
        public string Name { get; set; }

        /// <summary>
        /// flag indicating whether the zone is hotwater type.
        /// </summary>
        public bool IsHotWater { get; set; }
    }
}
