/*
 * Repeats the comfort-account members of the base store and adds security credentials kept per
 * location id. One location's stored values come back as a string-keyed dictionary, and all of
 * them come back as a list of such dictionaries.
 */
using System.Collections.Generic;

namespace Jallavik.LocalDataStore
{
	/// <summary>
	/// Write and delete methods return false on failure, and read methods return empty results.
	/// None of them throw.
	/// </summary>
	public interface ILocalDataStore : global::LocalDataStore.Interfaces.ILocalDataStore
	{
		bool MigrateDatabase();
		bool DeleteDatabase();
		bool UpdateComfortDatabaseColumns();
		bool StoreCredentialsOAuth(string refreshToken, string accessToken, string userId, string userName = "");
		bool HasCredentialsOAuth();
		Dictionary<string, string> GetStoredCredentialsOAuth();
		string GetCurrentRefreshToken();
		bool UpdateUserName(string userName);
		bool UpdateTokens(string refreshToken, string accessToken);
		bool DeleteUserComfortCredentials(string userName);
		// Security
		bool UpdateSecurityDatabaseColumns(string currentPin = "null");
		/// <summary>
		/// Only refreshToken and pin are optional and default to empty strings, so every other
		/// detail must be passed for the location.
		/// </summary>
		bool StoreUserSecurityCredentials(string locationId, string userId, string userName, string emailAddress,
			string password, string languagedId, string park, string panelSerial, string accessToken, string refreshToken = "",
			string pin = "");
		List<Dictionary<string, string>> GetAllStoredSecurityCredentials();
		bool HasAnySecurityCredentials();
		Dictionary<string, string> GetStoredLocationSecurityCredentials(string locationID);
		bool UpdateUserSecurityDetails(string locationId, string accessToken);
		bool HasUserSecurityCredentials(string locationId);
		/// <summary>
		/// Deletion needs both the location and the user id, while the Has and Update methods go by
		/// location alone.
		/// </summary>
		bool DeleteUserSecurityCredentials(string locationId, string userId);
		bool UpdateSecurityPin(string locationId, string pin);
	}
}
