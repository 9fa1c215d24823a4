/*
 * Logger configuration whose folder path comes from platform subclasses, while archive retention
 * always comes from AppConstants.Log.
 */
using Jallavik.Plugin.Logger.Abstractions;
using Lantalia.App.Config;

namespace Lantalia.App.Core.Helpers
{
    public abstract class BaseLoggerServiceConfig : ILoggerServiceConfig
    {
        public abstract string LogFilesFolderPath { get; }

        public int ArchiveMaxDays => AppConstants.Log.ArchiveMaxDays;
    }
}
