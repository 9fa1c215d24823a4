namespace Jallavik.LocalDataStore
{
	/// <summary>
	/// Table and column names used by the queries in LocalDataStore. The key constants are
	/// dictionary keys for callers, not column names. The {0} in the create, rename and insert
	/// queries takes the table name. The temp table names must match between rename, insert and
	/// drop. Column names in the create queries must match the entity properties; SQLite compares
	/// them case-insensitively, so LanguageID maps to LanguageId. SecurityDeleteUserQuery is filled
	/// with string Replace, and {2} receives an integer rendered as text or a bound "?". In
	/// SecurityInserDataFromTempQuery, {1} becomes a bound "?" for the PIN. The old table needs
	/// every column named in that SELECT. PanelSerial is not copied, so it starts NULL in every
	/// copied row.
	/// </summary>
	public static class LocalDataStoreCore
	{
		/// <summary>
		/// The database name 
		/// </summary>
		public const string DatabaseName = "datastore.db";

		/// <summary>
		/// The database password
		/// </summary>
		public const string DatabasePassword = "<database-password>";

		/// <summary>
		/// The comfort table name
		/// </summary>
		public const string ComfortTableName = "UserAccount";

		/// <summary>
		/// The username key
		/// </summary>
		public const string UsernameKey = "username";

		/// <summary>
		/// The password key
		/// </summary>
		public const string PasswordKey = "password";

		/// <summary>
		/// The user ID key
		/// </summary>
		public const string UserIDKey = "userid";

		/// <summary>
		/// The access token key
		/// </summary>
		public const string AccessTokenKey = "accesstoken";

		/// <summary>
		/// The refresh token key
		/// </summary>
		public const string RefreshTokenKey = "refreshtoken";

		/// <summary>
		/// The comfort create query
		/// </summary>
		public const string ComfortCreateQuery = @"CREATE TABLE IF NOT EXISTS {0} (Username TEXT PRIMARY KEY NOT NULL," +
			"Password TEXT,UserID TEXT,AccessToken TEXT,RefreshToken TEXT);";

		/// <summary>
		/// The comfort rename table to temporary query
		/// </summary>
		public const string ComfortRenameTableToTempQuery = @"ALTER TABLE {0} RENAME TO TempOldComfortTable";

		/// <summary>
		/// The comfort inser data from temporary query
		/// </summary>
		public const string ComfortInserDataFromTempQuery = @"INSERT INTO {0} (Username, Password, UserID, AccessToken, RefreshToken) " +
			"SELECT Username, Password, UserID, AccessToken, RefreshToken FROM TempOldComfortTable";

		/// <summary>
		/// The comfort drop temp table query
		/// </summary>
		public const string ComfortDropTempTableQuery = @"DROP TABLE IF EXISTS TempOldComfortTable";

		/// <summary>
		/// The security table name
		/// </summary>
		public const string SecurityTableName = "UserSecurityAccount";

		/// <summary>
		/// The security location ID key
		/// </summary>
		public const string SecurityLocationIDKey = "securitylocationid";

		/// <summary>
		/// The security user ID key
		/// </summary>
		public const string SecurityUserIDKey = "securityuserid";

		/// <summary>
		/// The security username key
		/// </summary>
		public const string SecurityUsernameKey = "securityusername";

		/// <summary>
		/// The security email address key
		/// </summary>
		public const string SecurityEmailAddressKey = "securityemailaddress";

		/// <summary>
		/// The security password key
		/// </summary>
		public const string SecurityPasswordKey = "securitypassword";

		/// <summary>
		/// The security language identifier
		/// </summary>
		public const string SecurityLanguageId = "securitylanguageId";

		/// <summary>
		/// The security park
		/// </summary>
		public const string SecurityPark = "securitypark";

		/// <summary>
		/// The security panel serial
		/// </summary>
		public const string SecurityPanelSerial = "securitypanelserial";

		/// <summary>
		/// The security access token key
		/// </summary>
		public const string SecurityAccessTokenKey = "securityaccesstoken";

		/// <summary>
		/// The security refresh token key
		/// </summary>
		public const string SecurityRefreshTokenKey = "securityrefreshtoken";

		/// <summary>
		/// The security pin key
		/// </summary>
		public const string SecurityPinKey = "securitypin";

		/// <summary>
		/// The security create query
		/// </summary>
		public const string SecurityCreateQuery = "CREATE TABLE IF NOT EXISTS {0} (LocationID INT PRIMARY KEY NOT NULL" +
			",UserID TEXT,Username TEXT,EmailAddress TEXT,Password TEXT,LanguageID TEXT,Park TEXT,PanelSerial TEXT" +
			",AccessToken TEXT,RefreshToken TEXT,Pin TEXT);";

		/// <summary>
		/// The security delete user query
		/// </summary>
		public const string SecurityDeleteUserQuery = "DELETE FROM {0} WHERE {1} = {2}";

		/// <summary>
		/// The security rename table to temporary query
		/// </summary>
		public const string SecurityRenameTableToTempQuery = @"ALTER TABLE {0} RENAME TO TempOldSecurityTable";

		/// <summary>
		/// The security inser data from temporary query
		/// </summary>
		public const string SecurityInserDataFromTempQuery = "INSERT INTO {0} (LocationID, UserID, Username, EmailAddress, Password, " +
			"LanguageID, Park, AccessToken, RefreshToken, Pin) SELECT LocationID, UserID, Username, EmailAddress, Password, " +
			"LanguageID, Park, AccessToken, RefreshToken, {1} FROM TempOldSecurityTable";

		/// <summary>
		/// The security drop temp table query
		/// </summary>
		public const string SecurityDropTempTableQuery = @"DROP TABLE IF EXISTS TempOldSecurityTable";

		/// <summary>
		/// The database migration tracking
		/// </summary>
		public const string DatabaseMigrationTracking = "Database Migration";
	}
}
