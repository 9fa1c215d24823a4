using Honeywell.AppAnalyticsService;
using Jallavik.Plugin.Logger.Abstractions;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jallavik.LocalDataStore
{
	/// <summary>
	/// Reads and writes one SQLCipher database in the app's documents folder. It holds a
	/// comfort-account table and a security table keyed by location. Every call opens its own
	/// connection and reports failures as false or an empty result.
	/// </summary>
	public class LocalDataStore : ILocalDataStore
	{
		private readonly IAppAnalyticsService _analyticsService;
		private readonly ILogger _logger;

		public LocalDataStore(IAppAnalyticsService analyticsService, ILoggerService loggerService)
		{
			_analyticsService = analyticsService;
			_logger = loggerService.GetLogger(nameof(LocalDataStore));
		}

		#region Main methods
		/// <summary>
		/// Migrate database for SQLCipher 4 upgrade
		/// </summary>
		/// <returns>True or false depending on the success of the method</returns>
		public bool MigrateDatabase()
		{
			var selfPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			var dbPath = Path.Combine(selfPath, LocalDataStoreCore.DatabaseName);
			// Opening a connection would create an empty file, so a missing database skips the
			// migration and counts as success.
			if (File.Exists(dbPath))
			{
				try
				{
					using (var comfortDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
					{
						var result = (SQLite3.Result)comfortDatabaseConn.CreateCommand("PRAGMA cipher_migrate;").ExecuteScalar<int>();
						Debug($@"Result: {result}");
						if (result == SQLite3.Result.OK)
						{
							Debug("Success");
							return true;
						}
						else // there was an error migrating
						{
							Debug("Fail");
							return false;
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception, including one from opening with the key, ends up here as
					// false.
					_analyticsService.TrackException(ex);
					return false;
				}
			}
			Debug("Not required");
			return true; // Database doesn't exist or no migration is required
		}

		/// <summary>
		/// Deletes the local database file on the phone
		/// </summary>
		/// <returns>True or false depending on the success of the method</returns>
		public bool DeleteDatabase()
		{
			try
			{
				var selfPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				var dbPath = Path.Combine(selfPath, LocalDataStoreCore.DatabaseName);
				if (File.Exists(dbPath))
				{
					Debug("Deleting file: " + dbPath);
					File.Delete(dbPath);
					// Check if file was actually deleted
					if (File.Exists(dbPath))
					{
						Debug("Error deleting file: " + dbPath);
						return false;
					}
					Debug("Delete file success");
				}
				// A missing file counts as success.
				return true;
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
		}

		/// <summary>
		/// Adds the corresponding columns to an imported comfort panel database.
		/// Allows for future compatibility
		/// </summary>
		/// <returns>True or false depending on the success of the method</returns>
		public bool UpdateComfortDatabaseColumns()
		{
			var selfPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			var dbPath = Path.Combine(selfPath, LocalDataStoreCore.DatabaseName);
			// Checked first because opening a connection creates the file when it is absent.
			if (File.Exists(dbPath))
			{
				try
				{
					using (var comfortConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
					{
						// Clears a temp table left by an earlier run, so the rename below does not
						// collide with an existing name.
						comfortConn.Execute(LocalDataStoreCore.ComfortDropTempTableQuery);
						var renameTableToTempQuery = string.Format(LocalDataStoreCore.ComfortRenameTableToTempQuery, LocalDataStoreCore.ComfortTableName);
						// Needs the UserAccount table to exist; if it doesn't, the exception is
						// caught and false is returned.
						comfortConn.Execute(renameTableToTempQuery);
						var createQuery = string.Format(LocalDataStoreCore.ComfortCreateQuery, LocalDataStoreCore.ComfortTableName);
						// The old table was just renamed, so this always builds a fresh table with
						// the current layout.
						comfortConn.Execute(createQuery);
						var query = string.Format(LocalDataStoreCore.ComfortInserDataFromTempQuery, LocalDataStoreCore.ComfortTableName);
						// Only the five named columns are copied; anything else in the old table
						// goes when the temp table is dropped.
						comfortConn.Execute(query);
						comfortConn.Execute(LocalDataStoreCore.ComfortDropTempTableQuery);
					}
				}
				catch (Exception ex)
				{
					_analyticsService.TrackException(ex);
					return false;
				}
				Debug("Update success");
			}
			// Also true when there is no database file to update.
			return true;
		}

		/// <summary>
		/// Stores comfort credentials via OAuth
		/// </summary>
		/// <param name="refreshToken">The refresh token</param>
		/// <param name="accessToken">The access token</param>
		/// <param name="userId">The user's ID</param>
		/// <param name="userName">The username</param>
		/// <returns>True or false depending on if the method was successful</returns>
		public bool StoreCredentialsOAuth(string refreshToken, string accessToken, string userId, string userName = "")
		{
			try
			{
				using (var comfortDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					// Creating the table first lets a fresh database accept the insert.
					CreateComfortDatabase(comfortDatabaseConn);
					// Username is the primary key, so storing under an existing name replaces that
					// row. Password is always stored empty, and the default userName keys the row
					// on an empty string.
					comfortDatabaseConn.InsertOrReplace(new UserAccount
					{
						Username = userName,
						Password = string.Empty,
						UserID = userId,
						AccessToken = accessToken,
						RefreshToken = refreshToken
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Updates tokens with new values
		/// </summary>
		/// <param name="refreshToken">The new refresh token</param>
		/// <param name="accessToken">The new access token</param>
		/// <returns>True or false depending on if the method was successful</returns>
		public bool UpdateTokens(string refreshToken, string accessToken)
		{
			try
			{
				// With nothing stored the dictionary is empty and the indexers below throw
				// KeyNotFoundException. That is caught, false is returned and nothing is written.
				var storedCredentials = GetStoredCredentialsOAuth();
				// Update with new values
				using (var comfortDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					CreateComfortDatabase(comfortDatabaseConn);
					// Keyed on the stored username, so the existing row is replaced rather than a
					// new one added.
					comfortDatabaseConn.InsertOrReplace(new UserAccount
					{
						Username = storedCredentials[LocalDataStoreCore.UsernameKey],
						UserID = storedCredentials[LocalDataStoreCore.UserIDKey],
						Password = string.Empty,
						AccessToken = accessToken,
						RefreshToken = refreshToken
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}

			Debug("Update success");
			return true;
		}

		/// <summary>
		/// Gets the stored credentials via OAuth
		/// </summary>
		/// <returns>A dictionary containing the stored credentials</returns>
		public Dictionary<string, string> GetStoredCredentialsOAuth()
		{
			// Stays empty when no row exists or the read fails; callers treat empty as "no
			// credentials".
			var credentialDict = new Dictionary<string, string>();
			try
			{
				using (var comfortDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					// Create the table just in case
					CreateComfortDatabase(comfortDatabaseConn);
					// Apparently there should only be one credential
					var userAccount = comfortDatabaseConn.Table<UserAccount>();
					// Each row writes the same four keys, so with several rows the values of the
					// last row read remain.
					userAccount.ToList().ForEach(x =>
					{
						credentialDict[LocalDataStoreCore.UsernameKey] = x.Username;
						credentialDict[LocalDataStoreCore.UserIDKey] = x.UserID.ToString();
						credentialDict[LocalDataStoreCore.AccessTokenKey] = x.AccessToken;
						credentialDict[LocalDataStoreCore.RefreshTokenKey] = x.RefreshToken;
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
			}

			return credentialDict;
		}

		/// <summary>
		/// Check whether comofrt credentials are set
		/// </summary>
		/// <returns>True or false depending whether the credentials are set</returns>
		public bool HasCredentialsOAuth()
		{
			// Also false when the read itself failed.
			var credentialDict = GetStoredCredentialsOAuth();
			return credentialDict.Any();
		}

		/// <summary>
		/// Gets the current refresh token
		/// </summary>
		/// <returns>The refresh token as a string</returns>
		public string GetCurrentRefreshToken()
		{
			var credentialDict = GetStoredCredentialsOAuth();
			if (!credentialDict.ContainsKey(LocalDataStoreCore.RefreshTokenKey))
			{
				// No credentials found
				return string.Empty;
			}
			return credentialDict[LocalDataStoreCore.RefreshTokenKey];
		}

		/// <summary>
		/// Deletes a comfort user from the comfort users table
		/// </summary>
		/// <param name="userName">The comfort username</param>
		/// <returns>True or false depending on if the method was successful</returns>
		public bool DeleteUserComfortCredentials(string userName)
		{
			try
			{
				var numberOfUsers = GetStoredCredentialsOAuth().Count;
				// Zero means nothing is stored or the read failed; false is returned before any
				// connection is opened.
				if (numberOfUsers == 0)
				{
					Debug("No user accounts");
					return false; // there are no user accounts to delete
				}

				using (var comfortDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					CreateComfortDatabase(comfortDatabaseConn);
					// Currently ony one comfort user is supported so check for it
					var tableQuery = comfortDatabaseConn.Table<UserAccount>();
					// userName is bound as a query parameter.
					var query = $@"{LocalDataStoreCore.SecurityDeleteUserQuery}"
						.Replace($@"{{0}}", tableQuery.Table.TableName)
						.Replace($@"{{1}}", tableQuery.Table.Columns[0].Name)
						.Replace($@"{{2}}", "?");
					var userList = comfortDatabaseConn.Query<UserAccount>(query, userName);
					if (userList != null && numberOfUsers == userList.Count)
					{
						Debug("Error deleting user account");
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Updates the username for the user
		/// </summary>
		/// <param name="userName">The new username</param>
		/// <returns>True or false depending on the success of the method</returns>
		public bool UpdateUserName(string userName)
		{
			try
			{
				using (var comfortDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					// With nothing stored the indexers below throw, which gives false.
					var credentials = GetStoredCredentialsOAuth();
					CreateComfortDatabase(comfortDatabaseConn);
					var oldUserName = credentials[LocalDataStoreCore.UsernameKey];
					// Update the username
					comfortDatabaseConn.RunInTransaction(() =>
					{
						comfortDatabaseConn.Table<UserAccount>().Delete(x => x.Username == oldUserName);
						comfortDatabaseConn.InsertOrReplace(new UserAccount
						{
							Username = userName,
							Password = string.Empty,
							UserID = credentials[LocalDataStoreCore.UserIDKey],
							AccessToken = credentials[LocalDataStoreCore.AccessTokenKey],
							RefreshToken = credentials[LocalDataStoreCore.RefreshTokenKey]
						});
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the corresponding columns to an imported security system database.
		/// Allows for future compatibility
		/// </summary>
		/// <param name="currentPin">The current user's PIN</param>
		/// <returns>True or false depending on the success of the method</returns>
		public bool UpdateSecurityDatabaseColumns(string currentPin = "null")
		{
			var selfPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			var dbPath = Path.Combine(selfPath, LocalDataStoreCore.DatabaseName);
			// Null, empty or whitespace is turned into the "null" marker, which is later bound as
			// SQL NULL. A caller passing the text "null" gets the same result.
			currentPin = !string.IsNullOrWhiteSpace(currentPin) ? currentPin : "null";
			// Checked first because opening a connection creates the file when it is absent.
			if (File.Exists(dbPath))
			{
				try
				{
					using (var securityConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
					{
						// Clears a temp table left by an earlier run so the rename does not
						// collide.
						securityConn.Execute(LocalDataStoreCore.SecurityDropTempTableQuery);
						var renameTableToTempQuery = string.Format(LocalDataStoreCore.SecurityRenameTableToTempQuery, LocalDataStoreCore.SecurityTableName);
						securityConn.Execute(renameTableToTempQuery);
						var createQuery = string.Format(LocalDataStoreCore.SecurityCreateQuery, LocalDataStoreCore.SecurityTableName);
						securityConn.Execute(createQuery);
						// The "?" fills the Pin slot, so every copied row gets the same PIN. For
						// example, "1234" gives Pin '1234' in all rows, and "" gives NULL in all
						// rows.
						var query = string.Format(LocalDataStoreCore.SecurityInserDataFromTempQuery, LocalDataStoreCore.SecurityTableName, "?");
						securityConn.Execute(query, currentPin == "null" ? null : currentPin);
						securityConn.Execute(LocalDataStoreCore.SecurityDropTempTableQuery);
					}
				}
				catch (Exception ex)
				{
					_analyticsService.TrackException(ex);
					return false;
				}
				Debug("Columns updated");
			}
			return true;
		}

		/// <summary>
		/// Stores user credentials for the security panel
		/// </summary>
		/// <param name="locationId">The location ID</param>
		/// <param name="userId">The user ID</param>
		/// <param name="userName">The username</param>
		/// <param name="emailAddress">The email address</param>
		/// <param name="password">The password</param>
		/// <param name="languagedId">The language ID</param>
		/// <param name="park">The park</param>
		/// <param name="panelSerial">The panel serial</param>
		/// <param name="accessToken">The access token</param>
		/// <param name="refreshToken">The refresh token</param>
		/// <param name="pin">The PIN</param>
		/// <returns>True or falsedepending on the success of the method</returns>
		public bool StoreUserSecurityCredentials(string locationId, string userId, string userName, string emailAddress, string password, string languagedId, string park, string panelSerial, string accessToken, string refreshToken = "", string pin = "")
		{
			try
			{
				// For security, account information is isolated for each location.
				using (var securityDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					CreateSecurityDatabase(securityDatabaseConn);
					// LocationID is the primary key, so storing again for a location replaces the
					// whole row, including Pin with its "" default. A null locationId converts to
					// 0; non-numeric text throws and gives false.
					securityDatabaseConn.InsertOrReplace(new UserSecurityAccount
					{
						LocationID = Convert.ToInt32(locationId),
						UserID = userId,
						Username = userName,
						EmailAddress = emailAddress,
						Password = password,
						LanguageId = languagedId,
						Park = park,
						PanelSerial = panelSerial,
						AccessToken = accessToken,
						RefreshToken = refreshToken,
						Pin = pin
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gets all stored security credentials
		/// </summary>
		/// <returns>The stored security credentials in a dictionary</returns>
		public List<Dictionary<string, string>> GetAllStoredSecurityCredentials()
		{
			// Empty when no rows exist or the read fails.
			var credentialDict = new List<Dictionary<string, string>>();
			try
			{
				using (var securityDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					// Create table just in case
					CreateSecurityDatabase(securityDatabaseConn);
					securityDatabaseConn.Commit();
					var userAccount = securityDatabaseConn.Table<UserSecurityAccount>();
					userAccount.ToList().ForEach(x =>
					{
						credentialDict.Add(new Dictionary<string, string>
						{
							{ LocalDataStoreCore.SecurityLocationIDKey, x.LocationID.ToString() },
							{ LocalDataStoreCore.SecurityUserIDKey, x.UserID },
							{ LocalDataStoreCore.SecurityUsernameKey, x.Username },
							{ LocalDataStoreCore.SecurityEmailAddressKey, x.EmailAddress },
							{ LocalDataStoreCore.SecurityPasswordKey, x.Password },
							{ LocalDataStoreCore.SecurityLanguageId, x.LanguageId },
							{ LocalDataStoreCore.SecurityPark, x.Park },
							{ LocalDataStoreCore.SecurityPanelSerial, x.PanelSerial },
							{ LocalDataStoreCore.SecurityAccessTokenKey, x.AccessToken },
							{ LocalDataStoreCore.SecurityRefreshTokenKey, x.RefreshToken },
							{ LocalDataStoreCore.SecurityPinKey, x.Pin }
						});
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
			}

			return credentialDict;
		}

		/// <summary>
		/// Checks whether any security credentials are stored
		/// </summary>
		/// <returns>True or false depending whether the credentials are set</returns>
		public bool HasAnySecurityCredentials()
		{
			var securityCredentials = GetAllStoredSecurityCredentials();
			return securityCredentials.Any();
		}

		/// <summary>
		/// Gets the stored location security credentials for the selected location
		/// </summary>
		/// <param name="locationId">The location ID</param>
		/// <returns>The credentials in a dictionary</returns>
		public Dictionary<string, string> GetStoredLocationSecurityCredentials(string locationId)
		{
			var credentialDict = new Dictionary<string, string>();
			try
			{
				using (var securityDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					// Create table just in case
					CreateSecurityDatabase(securityDatabaseConn);
					securityDatabaseConn.Commit();
					// All rows are loaded and filtered in memory. The ID is converted once per
					// row, so a malformed ID only throws when rows exist; it is caught and the
					// result is empty.
					var userAccount = securityDatabaseConn.Table<UserSecurityAccount>().ToList()
						.FirstOrDefault(x => x.LocationID == Convert.ToInt32(locationId));
					if (userAccount != null)
					{
						credentialDict[LocalDataStoreCore.SecurityLocationIDKey] = userAccount.LocationID.ToString();
						credentialDict[LocalDataStoreCore.SecurityUserIDKey] = userAccount.UserID;
						credentialDict[LocalDataStoreCore.SecurityUsernameKey] = userAccount.Username;
						credentialDict[LocalDataStoreCore.SecurityEmailAddressKey] = userAccount.EmailAddress;
						credentialDict[LocalDataStoreCore.SecurityPasswordKey] = userAccount.Password;
						credentialDict[LocalDataStoreCore.SecurityLanguageId] = userAccount.LanguageId;
						credentialDict[LocalDataStoreCore.SecurityPark] = userAccount.Park;
						credentialDict[LocalDataStoreCore.SecurityPanelSerial] = userAccount.PanelSerial;
						credentialDict[LocalDataStoreCore.SecurityAccessTokenKey] = userAccount.AccessToken;
						credentialDict[LocalDataStoreCore.SecurityRefreshTokenKey] = userAccount.RefreshToken;
						credentialDict[LocalDataStoreCore.SecurityPinKey] = userAccount.Pin;
					}
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
			}

			return credentialDict;
		}

		/// <summary>
		/// Updates the user security details
		/// </summary>
		/// <param name="locationId">The location ID</param>
		/// <param name="accessToken">The new access token</param>
		/// <returns>True or false depending on the success of the method</returns>
		public bool UpdateUserSecurityDetails(string locationId, string accessToken)
		{
			try
			{
				// An unknown location gives an empty dictionary, so the indexers below throw and
				// false is returned.
				var credentials = GetStoredLocationSecurityCredentials(locationId);
				// For security, account information is isolated for each location.
				using (var securityDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					CreateSecurityDatabase(securityDatabaseConn);
					// Only AccessToken changes; every other field is written back as read.
					securityDatabaseConn.InsertOrReplace(new UserSecurityAccount
					{
						LocationID = Convert.ToInt32(credentials[LocalDataStoreCore.SecurityLocationIDKey]),
						UserID = credentials[LocalDataStoreCore.SecurityUserIDKey],
						Username = credentials[LocalDataStoreCore.SecurityUsernameKey],
						EmailAddress = credentials[LocalDataStoreCore.SecurityEmailAddressKey],
						Password = credentials[LocalDataStoreCore.SecurityPasswordKey],
						LanguageId = credentials[LocalDataStoreCore.SecurityLanguageId],
						Park = credentials[LocalDataStoreCore.SecurityPark],
						PanelSerial = credentials[LocalDataStoreCore.SecurityPanelSerial],
						AccessToken = accessToken,
						RefreshToken = credentials[LocalDataStoreCore.SecurityRefreshTokenKey],
						Pin = credentials[LocalDataStoreCore.SecurityPinKey]
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks whether the passed location has any security credentials
		/// </summary>
		/// <param name="locationId">The location ID</param>
		/// <returns>True or false depending on if credentials are available</returns>
		public bool HasUserSecurityCredentials(string locationId)
		{
			var credentialDict = GetStoredLocationSecurityCredentials(locationId);
			return credentialDict.Any();
		}

		/// <summary>
		/// Deletes a security system user
		/// </summary>
		/// <param name="locationId">The location ID</param>
		/// <param name="userId">The user ID</param>
		/// <returns>True or false depending on the success of the method</returns>
		public bool DeleteUserSecurityCredentials(string locationId, string userId)
		{
			try
			{
				using (var securityDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					var tableQuery = securityDatabaseConn.Table<UserSecurityAccount>();
					// Columns[0] is LocationID, the first property of UserSecurityAccount.
					// Converting to int keeps the spliced text numeric. Deleting a location with
					// no row still returns true.
					var query = $@"{LocalDataStoreCore.SecurityDeleteUserQuery}"
						.Replace($@"{{0}}", tableQuery.Table.TableName)
						.Replace($@"{{1}}", tableQuery.Table.Columns[0].Name)
						.Replace($@"{{2}}", Convert.ToInt32(locationId).ToString());
					securityDatabaseConn.Query<UserSecurityAccount>(query);
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Updates the PIN for the user in the current location
		/// </summary>
		/// <param name="locationId">The location ID</param>
		/// <param name="pin">The user's PIN</param>
		/// <returns>True or false depending on if the method was successful</returns>
		public bool UpdateSecurityPin(string locationId, string pin)
		{
			try
			{
				// For security, account information is isolated for each location.
				var credentials = GetStoredLocationSecurityCredentials(locationId);
				using (var securityDatabaseConn = GetConnection(LocalDataStoreCore.DatabaseName, LocalDataStoreCore.DatabasePassword))
				{
					CreateSecurityDatabase(securityDatabaseConn);
					// An unknown location makes these indexers throw, so false is returned and
					// nothing is written.
					securityDatabaseConn.InsertOrReplace(new UserSecurityAccount
					{
						LocationID = Convert.ToInt32(credentials[LocalDataStoreCore.SecurityLocationIDKey]),
						UserID = credentials[LocalDataStoreCore.SecurityUserIDKey],
						Username = credentials[LocalDataStoreCore.SecurityUsernameKey],
						EmailAddress = credentials[LocalDataStoreCore.SecurityEmailAddressKey],
						Password = credentials[LocalDataStoreCore.SecurityPasswordKey],
						LanguageId = credentials[LocalDataStoreCore.SecurityLanguageId],
						Park = credentials[LocalDataStoreCore.SecurityPark],
						PanelSerial = credentials[LocalDataStoreCore.SecurityPanelSerial],
						AccessToken = credentials[LocalDataStoreCore.SecurityAccessTokenKey],
						RefreshToken = credentials[LocalDataStoreCore.SecurityRefreshTokenKey],
						Pin = pin
					});
				}
			}
			catch (Exception ex)
			{
				_analyticsService.TrackException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prefixes the caller's name, e.g. "MigrateDatabase: Success".
		/// </summary>
		public void Debug(string message, [CallerMemberName] string callerMemberName = null)
		{
			message = !string.IsNullOrEmpty(callerMemberName) ? callerMemberName + ": " + message : message;
			_logger.Debug(message);
		}
		#endregion

		#region Helper methods
		/// <summary>
		/// IF NOT EXISTS leaves an existing table and its rows untouched, so this can run before
		/// every access. The layout comes from the SQL text and must match UserAccount's
		/// properties.
		/// </summary>
		private static SQLiteConnection CreateComfortDatabase(SQLiteConnection connection)
		{
			var createQuery = string.Format(LocalDataStoreCore.ComfortCreateQuery, LocalDataStoreCore.ComfortTableName);
			connection.Execute(createQuery);
			return connection;
		}

		private static SQLiteConnection CreateSecurityDatabase(SQLiteConnection connection)
		{
			var createQuery = string.Format(LocalDataStoreCore.SecurityCreateQuery, LocalDataStoreCore.SecurityTableName);
			connection.Execute(createQuery);
			return connection;
		}

		/// <summary>
		/// Opens a new connection on each call, and the caller disposes it. The password is passed
		/// as the SQLCipher key, and false means DateTime values are not stored as ticks. The
		/// default open flags create a missing file, which is why the existence checks run before
		/// this.
		/// </summary>
		private SQLiteConnection GetConnection(string databaseName, string password)
		{
			var options = new SQLiteConnectionString(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), databaseName),
				false, password);

			return new SQLiteConnection(options);
		}
		#endregion
	}
}
