/*
 * Contract for checking and refreshing a locally kept app version, and for reporting whether a
 * one-time data migration is required.
 */
namespace Jallavik.MvvmCross.Plugins.AppVersion
{
    public interface IAppVersion
    {
        bool LocalVersionNeedsUpdating(string currentConfigAppVersion);

        void UpdateLocalVersionFromConfig();

        bool OneTimeDataMigrationRequried();
    }
}
