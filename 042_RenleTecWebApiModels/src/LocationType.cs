namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// This enum describes location types
    /// </summary>
    public enum LocationType
    {
        /// <summary>
        /// Commercial is 0 and Residential is 1, so adding members before these would renumber
        /// them.
        /// </summary>
        Commercial,
        Residential
    }
}
