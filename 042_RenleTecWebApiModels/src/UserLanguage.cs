namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// This enum describes user language
    /// </summary> 
    public enum UserLanguage
    {
        /// <summary>
        /// English is 0, the default for an unset language.
        /// </summary>
        English,

        French
    }
}
