using System.Globalization;

namespace Lantalia.App.Core
{
    /// <summary>
    /// Formats the parts of a set-until time of day.
    /// </summary>
    public static class SetUntilExtensions
    {
        /// <summary>
        /// An hour or minute as two digits, so that 8 and 5 give "08:05" once joined with ':'.
        /// </summary>
        public static string ToSetUntilComponentFormat(this int component)
        {
            return component.ToString("00", CultureInfo.InvariantCulture);
        }
    }
}
