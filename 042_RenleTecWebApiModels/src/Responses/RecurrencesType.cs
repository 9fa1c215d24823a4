namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes recurrences type of Smart Away.
    /// </summary>
    public enum RecurrencesType : byte
    {
        /// <summary>
        /// Daily smart away.
        /// </summary>
        Daily,
        /// <summary>
        /// Weekly is 1, Monthly 2 and Yearly 3, stored in a byte.
        /// </summary>
        Weekly,
        Monthly,
        Yearly
    }
}
