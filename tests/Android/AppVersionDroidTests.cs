using System;
using Android.App;
using Jallavik.MvvmCross.Plugins.AppVersion.Droid;
using Xunit;

namespace Tests.Android
{
	public class AppVersionDroidTests
	{
		/// <summary>
		/// Setup migrates the local store once per new app version: the flag set by the version
		/// check is read once, and the stored version (kept in shared preferences) stops the check
		/// on the next launch.
		/// </summary>
		[Fact]
		public void MigrationIsRequiredOnceForANewVersion()
		{
			new Application();
			var version = Guid.NewGuid().ToString("N");
			var launch = new AppVersionDroid();

			Assert.True(launch.LocalVersionNeedsUpdating(version));
			Assert.True(launch.OneTimeDataMigrationRequried());
			Assert.False(launch.OneTimeDataMigrationRequried());

			Assert.False(new AppVersionDroid().LocalVersionNeedsUpdating(version));
		}
	}
}
