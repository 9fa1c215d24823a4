/*
 * Constants for the local store: database file name and password, the account table name and field
 * keys, SQL templates whose {0} takes a table name, and exception-tracking labels.
 */
using System;

namespace LocalDataStore.Core
{
	public static class LocalDataStoreCore
	{
		#region Default Configurations
		public const string DatabaseName = "datastore.db";
		public const string DatabasePassword = "YOUR_DATABASE_PASSWORD";
		#endregion

		#region Comfort Store Configurations
		public const string ComfortTableName = "UserAccount";

		public const string UsernameKey = "username";
		public const string PasswordKey = "password";
		public const string UserIDKey = "userid";
		public const string AccessTokenKey = "accesstoken";
		public const string RefreshTokenKey = "refreshtoken";

		/// <summary>
		/// Username is the primary key, so a duplicate username is rejected; IF NOT EXISTS leaves
		/// an existing table unchanged.
		/// </summary>
		public const string ComfortCreateQuery = "CREATE TABLE IF NOT EXISTS {0} (Username TEXT PRIMARY KEY NOT NULL,Password TEXT,UserID TEXT,AccessToken TEXT,RefreshToken TEXT);";
		/// <summary>
		/// The temp name is fixed, so this rename fails if TempOldComfortTable still exists from an
		/// earlier run.
		/// </summary>
		public const string ComfortRenameTableToTempQuery = "ALTER TABLE {0} RENAME TO TempOldComfortTable";
		/// <summary>
		/// Reads from the renamed table, so it must run after the rename and before the drop.
		/// </summary>
		public const string ComfortInserDataFromTempQuery = "INSERT INTO {0} (Username, Password, UserID, AccessToken, RefreshToken) SELECT Username, Password, UserID, AccessToken, RefreshToken FROM TempOldComfortTable";
		public const string ComfortDropTempTableQuery = "DROP TABLE TempOldComfortTable";
		#endregion

		#region Exception Tracking
		public const string DatabaseMigrationTracking = "Database Migration";
		public const string DatabaseDeletionTracking = "Database Deletion";
		#endregion
	}
}
