/*
 * Runs the Android local data store on a real SQLite file under a fresh temporary HOME, which the
 * constructor sets up and Dispose restores and deletes. One test walks through sign-in, token
 * refresh, reading credentials back, sign-out and deleting the database; the other checks that
 * tokens cannot be updated with no stored user.
 */
using System;
using System.IO;
using LocalDataStore.Droid;
using Xunit;

namespace Tests.Android
{
	/// <summary>
	/// Runs the Android store on a real SQLite file under a temp HOME (its documents folder), so it
	/// shares the store tests' collection: HOME is process-wide.
	/// </summary>
	[Collection("StoreCollection")]
	public class LocalDataStoreDroidTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own GUID-named folder.
		/// </summary>
		private readonly string _home = Path.Combine(Path.GetTempPath(), "droidstore-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// The old values are saved before the constructor changes them, so Dispose can put them
		/// back; a saved null clears the variable again.
		/// </summary>
		private readonly string _oldHome = Environment.GetEnvironmentVariable("HOME");
		private readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

		public LocalDataStoreDroidTests()
		{
			Directory.CreateDirectory(Path.Combine(_home, "Documents"));
			Environment.SetEnvironmentVariable("HOME", _home);
			// No user-dirs file of a config folder names another documents folder.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("HOME", _oldHome);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
			// The recursive delete also removes the Documents folder and any database left inside
			// it.
			Directory.Delete(_home, true);
		}

		[Fact]
		public void SignInTokenRefreshAndSignOut()
		{
			var store = new LocalDataStoreDroid();
			Assert.False(store.HasCredentialsOAuth());
			Assert.Equal(string.Empty, store.GetCurrentRefreshToken());

			Assert.True(store.StoreCredentialsOAuth("refresh1", "access1", "42", "user@example.com"));
			Assert.True(store.UpdateTokens("refresh2", "access2"));

			var credentials = store.GetStoredCredentialsOAuth();
			Assert.Equal("user@example.com", credentials["username"]);
			Assert.Equal("42", credentials["userid"]);
			Assert.Equal("access2", credentials["accesstoken"]);
			Assert.Equal("refresh2", store.GetCurrentRefreshToken());

			Assert.True(store.DeleteUserComfortCredentials("user@example.com"));
			Assert.False(store.HasCredentialsOAuth());
			Assert.True(store.DeleteDatabase());
			// The database file is datastore.db in HOME's Documents folder, so this path proves
			// the file was removed.
			Assert.False(File.Exists(Path.Combine(_home, "Documents", "datastore.db")));
		}

		[Fact]
		public void UpdatingTokensWithoutASignedInUserFails()
		{
			// The fresh HOME holds no signed-in user, so the update reports false.
			Assert.False(new LocalDataStoreDroid().UpdateTokens("refresh", "access"));
		}
	}
}
