namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public partial class EditLocationGeoRequest  
    {
        /// <summary>
        /// Null leaves the longitude unchanged, as with latitude below.
        /// </summary>
        public decimal? Longitude { get; set; }
        /// <summary>
        /// Latitude in degrees; Valid values are 0° (Equator) through to +90° (North) and -90° (South)
        /// </summary>
        public decimal? Latitude { get; set; }
    }
}
