namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes equipment status value.
    /// </summary>
    public enum EquipmentStatus
    {
        /// <summary>
        /// Off is 0, Heating 1 and Cooling 2.
        /// </summary>
        Off,
        Heating,
        Cooling
    }
}
