/*
 * Runs LocalDataStore against a real SQLite file in a temporary home folder made for each test.
 * The constructor saves and redirects the environment, then builds the store with an analytics
 * stub that records exceptions and a logger that drops everything. Dispose restores the
 * environment and deletes the folder. xUnit makes a new instance for every test, so each test
 * starts with no database. Tests check the store's return values, the file on disk (sometimes read
 * directly through SQLite) and the exceptions the stub collected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;
using Jallavik.LocalDataStore;
using Jallavik.Plugin.Logger.Abstractions;
using SQLite;
using Xunit;

namespace Tests.Store
{
	/// <summary>
	/// Turning parallelization off for this collection makes xUnit run it apart from the other
	/// collections, not beside them.
	/// </summary>
	[CollectionDefinition(nameof(StoreCollection), DisableParallelization = true)]
	public class StoreCollection
	{
	}

	/// <summary>
	/// Runs LocalDataStore on a real SQLite file: HOME points at a temp folder whose Documents
	/// folder is the app's documents folder. HOME is process-wide, so these tests run alone.
	/// </summary>
	[Collection(nameof(StoreCollection))]
	public class LocalDataStoreTests : IDisposable
	{
		private readonly string _home;
		/// <summary>
		/// Earlier values, possibly null, kept so Dispose can put them back; setting a variable to
		/// null removes it.
		/// </summary>
		private readonly string _oldHome;
		private readonly string _oldConfig;
		private readonly Analytics _analytics = new Analytics();
		private readonly Jallavik.LocalDataStore.LocalDataStore _store;

		public LocalDataStoreTests()
		{
			_oldHome = Environment.GetEnvironmentVariable("HOME");
			_oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			// The "N" format gives 32 hex digits without hyphens, so every test instance gets its
			// own folder.
			_home = Path.Combine(Path.GetTempPath(), "store-" + Guid.NewGuid().ToString("N"));
			// Created before the store is built, so the folder that DbPath points into already
			// exists.
			Directory.CreateDirectory(Path.Combine(_home, "Documents"));
			Environment.SetEnvironmentVariable("HOME", _home);
			// No user-dirs file of a config folder names another documents folder.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
			// Built only after HOME is changed, so the store sees the temporary home.
			_store = new Jallavik.LocalDataStore.LocalDataStore(_analytics, new Loggers());
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("HOME", _oldHome);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
			// A recursive delete also removes the database file the test left behind.
			Directory.Delete(_home, true);
		}

		/// <summary>
		/// Where the store is expected to write its file; tests check that it exists and open it
		/// directly.
		/// </summary>
		private string DbPath => Path.Combine(_home, "Documents", LocalDataStoreCore.DatabaseName);

		[Fact]
		public void SignInTokenRefreshAndSignOut()
		{
			Assert.False(_store.HasCredentialsOAuth());
			// With nothing stored, the refresh token comes back as an empty string rather than
			// null.
			Assert.Equal(string.Empty, _store.GetCurrentRefreshToken());

			// The first stored sign-in creates the database file.
			Assert.True(_store.StoreCredentialsOAuth("refresh1", "access1", "42", "me@example.com"));
			Assert.True(File.Exists(DbPath));
			Assert.True(_store.HasCredentialsOAuth());

			// Only the two tokens change; the username and user ID stored at sign-in are read back
			// unchanged.
			Assert.True(_store.UpdateTokens("refresh2", "access2"));
			var stored = _store.GetStoredCredentialsOAuth();
			Assert.Equal("me@example.com", stored[LocalDataStoreCore.UsernameKey]);
			Assert.Equal("42", stored[LocalDataStoreCore.UserIDKey]);
			Assert.Equal("access2", stored[LocalDataStoreCore.AccessTokenKey]);
			Assert.Equal("refresh2", _store.GetCurrentRefreshToken());

			// After the file is deleted, the store reports no credentials, and no step of this
			// test reported an exception.
			Assert.True(_store.DeleteDatabase());
			Assert.False(File.Exists(DbPath));
			Assert.False(_store.HasCredentialsOAuth());
			Assert.Empty(_analytics.Exceptions);
		}

		[Fact]
		public void TokensAreNotUpdatedWhenNothingIsStored()
		{
			Assert.False(_store.UpdateTokens("refresh", "access"));
			Assert.False(_store.UpdateUserName("me@example.com"));
			Assert.False(_store.HasCredentialsOAuth());
			// The two refused updates together report exactly two exceptions to analytics.
			Assert.Equal(2, _analytics.Exceptions.Count);
		}

		[Fact]
		public void AChangedEmailAddressReplacesTheStoredUserWhichIsThenDeletedByIt()
		{
			Assert.True(_store.StoreCredentialsOAuth("refresh", "access", "42", "me@example.com"));
			Assert.True(_store.UpdateUserName("new@example.com"));
			// Single proves that the rename changed the existing row rather than adding a second
			// one.
			using (var db = new SQLiteConnection(DbPath))
				Assert.Equal("new@example.com", Assert.Single(db.Table<UserAccount>().ToList()).Username);
			Assert.Equal("refresh", _store.GetCurrentRefreshToken());

			// The user is deleted by the new address, the one the rename stored.
			Assert.True(_store.DeleteUserComfortCredentials("new@example.com"));
			Assert.False(_store.HasCredentialsOAuth());
		}

		[Fact]
		public void SecurityCredentialsAreKeptPerLocation()
		{
			Assert.True(_store.StoreUserSecurityCredentials("1", "u1", "user1", "a@example.com", "pw1", "en", "park", "serial1", "access1", "refresh1", "1111"));
			// This call leaves out the pin, which the second location later gets through
			// UpdateSecurityPin.
			Assert.True(_store.StoreUserSecurityCredentials("2", "u2", "user2", "b@example.com", "pw2", "nl", "park", "serial2", "access2"));

			// Each update touches only its own location, so location 1 keeps pin 1111 and its
			// serial.
			Assert.True(_store.UpdateUserSecurityDetails("1", "access1b"));
			Assert.True(_store.UpdateSecurityPin("2", "2222"));
			var first = _store.GetStoredLocationSecurityCredentials("1");
			Assert.Equal("access1b", first[LocalDataStoreCore.SecurityAccessTokenKey]);
			Assert.Equal("1111", first[LocalDataStoreCore.SecurityPinKey]);
			Assert.Equal("serial1", first[LocalDataStoreCore.SecurityPanelSerial]);
			Assert.Equal("2222", _store.GetStoredLocationSecurityCredentials("2")[LocalDataStoreCore.SecurityPinKey]);

			// Deleting by location and user ID leaves location 2, so exactly one set of
			// credentials remains.
			Assert.True(_store.DeleteUserSecurityCredentials("1", "u1"));
			Assert.False(_store.HasUserSecurityCredentials("1"));
			Assert.True(_store.HasUserSecurityCredentials("2"));
			Assert.Single(_store.GetAllStoredSecurityCredentials());
			// An unknown location has nothing to update.
			Assert.False(_store.UpdateSecurityPin("3", "3333"));
		}

		[Fact]
		public void UpgradeRebuildsTablesAndKeepsCredentials()
		{
			// Nothing to migrate or rebuild before a database exists, and no file is created.
			Assert.True(_store.MigrateDatabase());
			Assert.True(_store.UpdateComfortDatabaseColumns());
			Assert.True(_store.UpdateSecurityDatabaseColumns("1234"));
			Assert.False(File.Exists(DbPath));

			// A database from an older version: its security table has no PanelSerial or Pin.
			using (var db = new SQLiteConnection(DbPath))
			{
				// Created directly in SQL, without the store, to match the older schema; row 7
				// gets no pin.
				db.Execute("CREATE TABLE UserSecurityAccount (LocationID INT PRIMARY KEY NOT NULL, UserID TEXT, Username TEXT, " +
					"EmailAddress TEXT, Password TEXT, LanguageID TEXT, Park TEXT, AccessToken TEXT, RefreshToken TEXT)");
				db.Execute("INSERT INTO UserSecurityAccount (LocationID, UserID, Username, AccessToken) VALUES (?, ?, ?, ?)", 7, "u7", "user7", "access7");
			}
			// The sign-in is stored in the same file before the upgrade, so it must survive it.
			Assert.True(_store.StoreCredentialsOAuth("refresh", "access", "42", "me@example.com"));

			Assert.True(_store.MigrateDatabase());
			// The pin given here fills the new pin column of existing rows: row 7 reads back
			// "1234".
			Assert.True(_store.UpdateSecurityDatabaseColumns("1234"));
			Assert.True(_store.UpdateComfortDatabaseColumns());

			// The string "7" finds the row whose INT key is 7.
			var security = _store.GetStoredLocationSecurityCredentials("7");
			Assert.Equal("user7", security[LocalDataStoreCore.SecurityUsernameKey]);
			Assert.Equal("access7", security[LocalDataStoreCore.SecurityAccessTokenKey]);
			Assert.Equal("1234", security[LocalDataStoreCore.SecurityPinKey]);
			Assert.Equal("refresh", _store.GetCurrentRefreshToken());
			Assert.Empty(_analytics.Exceptions);
		}

		/// <summary>
		/// Records every exception that the store reports and ignores events.
		/// </summary>
		private class Analytics : IAppAnalyticsService
		{
			public List<Exception> Exceptions { get; } = new List<Exception>();

			public void TrackEvent(string eventName, Dictionary<string, string> extras = null, string callerFilePath = null, string callerMemberName = null)
			{
			}

			public void TrackException(Exception exception, string message = null, Dictionary<string, string> extras = null, string callerFilePath = null, string callerMemberName = null)
			{
				Exceptions.Add(exception);
			}
		}

		/// <summary>
		/// Serves as both logger service and logger: GetLogger returns this same object, and every
		/// message is dropped.
		/// </summary>
		private class Loggers : ILoggerService, ILogger
		{
			public ILoggerServiceConfig Configuration => null;
			public string Tag => "test";
			public ILogger GetLogger(string tag) => this;
			public Task<List<StoredLogMessage>> GetAllLogMessages() => Task.FromResult(new List<StoredLogMessage>());
			public void DeleteAllLogMessages() { }
			public void Log(LogLevel level, string message, Exception exception = null) { }
			public void Trace(string message, Exception exception = null) { }
			public void Debug(string message, Exception exception = null) { }
			public void Information(string message, Exception exception = null) { }
			public void Warning(string message, Exception exception = null) { }
			public void Error(string message, Exception exception = null) { }
			public void Fatal(string message, Exception exception = null) { }
		}
	}
}
