namespace Jallavik.MvvmCross.Plugins.AppVersion
{
    /// <summary>
    /// Enum alert types.
    /// </summary>
    public enum AlertType
    {
        /// <summary>
        /// Numbering starts at one, so a default zero value matches no alert type.
        /// </summary>
        Force = 1,
        Option = 2,
        Skip = 3,
        None = 4
    }
}
