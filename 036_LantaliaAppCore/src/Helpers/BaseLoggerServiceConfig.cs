using Jallavik.Plugin.Logger.Abstractions;

namespace Lantalia.App.Core.Helpers
{
    public abstract class BaseLoggerServiceConfig : ILoggerServiceConfig
    {
        public abstract string LogFilesFolderPath { get; }

        /// <summary>
        /// Archived log files are kept for up to 120 days.
        /// </summary>
        public int ArchiveMaxDays => 120;
    }
}
