namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes duty cycle value.
    /// </summary> 
    public enum DutyCycle
    {

        /// <summary>
        /// NotCapable is 0, the default when duty cycle is unset.
        /// </summary>
        NotCapable,

        OffOnly,

        FullyCapable
    }
}
