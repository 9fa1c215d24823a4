#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

using System.Reflection;
using SQLite;
using Xamarin;
using UserAccount = Jallavik.LocalDataStore.UserAccount;

using LocalDataStore.Interfaces;
#endregion

namespace LocalDataStore.Droid
{
    /// <summary>
    /// Stores one sign-in record in the encrypted "datastore.db" file. Every public method opens
    /// and disposes its own connection, so nothing is shared between calls.
    /// </summary>
    public class LocalDataStoreDroid : ILocalDataStore
    {

        public LocalDataStoreDroid ()
        {
        }

        // Get an instance of the database connection
        private SQLiteConnection GetConnection(string databaseName, string password)
        {
			// The database lives in the app's personal documents folder. All the methods must
			// build the same path, or they will read and write different files.
			var documentsPath = Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments); 
			var dbPath = System.IO.Path.Combine (documentsPath, databaseName);

			// The password is the SQLCipher key. Opening with the wrong key fails on the first
			// statement, not here.
			return new SQLiteConnection(new SQLiteConnectionString(dbPath, false, password)); 
        }

        /// <summary>
        /// Migrates the database.
        /// Runs the SQLCipher migration on the existing database, if there is one.
        /// </summary> 
        /// <returns><c>true</c>, if database was migrated, <c>false</c> otherwise.</returns>

        public bool MigrateDatabase()
        {
			// Locate the encrypted SQLCipher database
			var documentsPath = Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments); 
			var dbPath = System.IO.Path.Combine (documentsPath, "datastore.db");
            if (File.Exists(dbPath))
            {
                try 
                {
                    using ( var con = GetConnection("datastore.db", "DATABASE_PASSWORD_PLACEHOLDER" )) 
                    {
                        // cipher_migrate upgrades a file written in an older SQLCipher format so
                        // the current library can read it. The scalar it returns is read as an
                        // SQLite result code.
                        var result = (SQLite3.Result)con.CreateCommand ("PRAGMA cipher_migrate;").ExecuteScalar<int> ();

                        Insights.Track ("Database Migration", "Result", result.ToString ());

                        // Any result other than OK counts as failure, and the file is left for the
                        // caller to deal with.
                        if (result != SQLite3.Result.OK) 
                        {
                            DebugRelativeMessage (MethodInfo.GetCurrentMethod ().Name, "Database Migration", " Failed with result : ", result.ToString());
							return false;
						}

                        DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Database Migration", " Sucessfull with result : ", result.ToString());
                        return true;
                    }
                } 
                catch (Exception e)
                {
                    DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
                    Insights.Report(e, Insights.Severity.Error);
                    return false;
                }
			}

            DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Database Migration Not required!");
            Insights.Track("Database Migration", "Result", "Not Required");

            // A missing file also returns true, because there is nothing to migrate.
            return true;

		}

		/// <summary>
		/// Updates the comfort database columns.
		/// </summary>
		/// <returns><c>true</c>, if comfort database columns was updated, <c>false</c> otherwise.</returns>
		public bool UpdateComfortDatabaseColumns ()
		{
			// Locate the encrypted SQLCipher database
			var documentsPath = Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments); 
			var dbPath = System.IO.Path.Combine (documentsPath, "datastore.db");
			if (File.Exists(dbPath))
			{
				try 
				{
					using (var con = GetConnection ("datastore.db", "DATABASE_PASSWORD_PLACEHOLDER")) 
					{
						// Every step runs in one transaction, so a failure part way leaves the
						// original table untouched.
						con.BeginTransaction ();
						// The variable name says drop, but this statement renames the existing
						// table. Its rows are kept so they can be copied into the rebuilt table.
						string dropTEMPComfortTable = string.Format("ALTER TABLE {0} RENAME TO TempOldComfortTable", "UserAccount");
						con.Execute (dropTEMPComfortTable);

						// re-create the comfort table
						var createTableCommand = string.Format ("CREATE TABLE IF NOT EXISTS {0} " +
							"(Username TEXT PRIMARY KEY NOT NULL," +
							"Password TEXT," +
							"UserID TEXT," +
							"AccessToken TEXT," +
							"RefreshToken TEXT);", "UserAccount");
						// Once renamed, no UserAccount table exists, so this creates a fresh one
						// with the current column set.
						con.Execute (createTableCommand);
						// copy all the data from the old table to the new one.
						string insertAllDataFromTEMPComfortTable = string.Format ("INSERT INTO {0} (Username, Password, UserID, AccessToken, RefreshToken) SELECT Username, Password, UserID, AccessToken, RefreshToken FROM TempOldComfortTable", "UserAccount");
						// The copy names every column explicitly. The old table must already have
						// all five, or the insert fails and the whole change is rolled back.
						con.Execute (insertAllDataFromTEMPComfortTable);
						// The temporary table is dropped only after the copy has succeeded.
						con.Execute("DROP TABLE TempOldComfortTable");
						con.Commit ();
					}
				} 
				catch (Exception e)
				{
					DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
					Insights.Report(e, Insights.Severity.Error);
					return false;
				}
			}

			// This line is also reached when the file does not exist, so true does not prove any
			// columns were changed.
			DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Database Comfort Columns Updated!");
			Insights.Track("Database Migration", "Result", "Comfort Columns Updated");
			return true;
		}

        /// <summary>
        /// Deletes the database.
        /// </summary>
        /// <returns><c>true</c>, if the datbase was deleted, <c>false</c> otherwise.</returns>
			
        public bool DeleteDatabase()
        {
            try 
            {    
                // Analytics is switched back to a guest identity before the file is removed.
                Insights.Identify("X-Xamarin-Identify-Guest", null);
                
                // Locate and delete the encrypted SQLCipher database
                var documentsPath = Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments); 
                var dbPath = System.IO.Path.Combine (documentsPath, "datastore.db");
                if (File.Exists(dbPath))
                {
                    DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Deleting File : ", dbPath);

                    File.Delete(dbPath);
                    // The file is checked again after the delete, so a file that still exists is
                    // reported as a failure rather than trusted to be gone.
                    if (File.Exists(dbPath)) 
                    {
                        DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Error Deleting : ", dbPath);
                        Insights.Track("Database Migration", "Result", "Error Deleting file");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
                Insights.Report(e, Insights.Severity.Error);
                return false;
            }
            DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Delete file successfully");
			Insights.Track("Database Migration", "Result", "Delete file successfully");
			return true;
        }
            
		/// <summary>
		/// Creates the comfort database.
		/// </summary>
		/// <returns>The comfort database.</returns>
		/// <param name="connection">Connection.</param>
        private static SQLiteConnection CreateComfortDatabase(SQLiteConnection connection)
		{
			// Username is the primary key, so InsertOrReplace keeps one row per user name. A
			// different name adds a new row instead of replacing the old one.
			var createComfortTableCommand = string.Format ("CREATE TABLE IF NOT EXISTS {0} " +
				"(Username TEXT PRIMARY KEY NOT NULL," +
				"Password TEXT," +
				"UserID TEXT," +
				"AccessToken TEXT," +
				"RefreshToken TEXT);", "UserAccount");
			connection.Execute (createComfortTableCommand);

			return connection;
        }

        /// <summary>
        /// Creates the connection and table if they don't already exist and inserts the specified 
        /// object.
        /// </summary>
        /// <param name="refreshToken"> Refresh token. </param>
        /// <param name="accessToken"> Access token. </param>
        /// <param name="userId"> User id. </param>
        /// <param name="userName"> User name. </param>
        /// <returns> <c>True</c> when successful. </returns>

        public bool StoreCredentialsOAuth(string refreshToken, string accessToken, string userId, string userName = "")
        {
            // In debug builds this logs the tokens in plain text. DebugRelativeMessage is compiled
            // out of release builds.
            DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, userName, accessToken, refreshToken, userId);

            try
            {
                // local sqlite store
                using ( var conn = GetConnection("datastore.db", "DATABASE_PASSWORD_PLACEHOLDER") ) 
                {
                    // The table is created first so a fresh install can insert without running a
                    // separate setup step.
                    CreateComfortDatabase(conn);
                    conn.InsertOrReplace ( new UserAccount { Username = userName, Password = "", UserID = userId, AccessToken = accessToken, RefreshToken = refreshToken } );
                }
            }
            catch (Exception e)
            {
                DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
                return false;
            }

            // The analytics identity changes only after the row has been written.
            Insights.Identify( userId, "email", userName);   
            return true;
        }

        /// <summary>
        /// Updates the tokens.
        /// </summary>
        /// <param name="refreshToken">Refresh token.</param>
        /// <param name="accessToken">Access token.</param>
        public bool UpdateTokens(string refreshToken, string accessToken)
        {
            DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, refreshToken);

            try {
                // The current row is read first so the user name and ID stay the same. If no row
                // exists, the dictionary lookup throws and the method returns false.
                var lastCred = GetStoredCredentialsOAuth();
                // local sqlite store
                using ( var conn = GetConnection("datastore.db", "DATABASE_PASSWORD_PLACEHOLDER") ) 
                {
                    CreateComfortDatabase(conn);
                    conn.InsertOrReplace( new UserAccount { Username = lastCred["username"], UserID = lastCred["userid"], Password = "", AccessToken = accessToken, RefreshToken = refreshToken } );
                }

				Insights.Identify (lastCred ["userid"], "email", lastCred ["username"]); 
            } 
            catch (Exception e) 
            {
                DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
                return false;
			}
			return true;
		}

		/// <summary>
		/// Gets the stored credentials OAuth.
		/// </summary>
		/// <returns>The stored credentials OAuth.</returns>
        public Dictionary<string, string> GetStoredCredentialsOAuth()
        {
            Dictionary<string, string> credentialDict = new Dictionary<string, string>();
            try {
                using ( var conn = GetConnection("datastore.db", "DATABASE_PASSWORD_PLACEHOLDER") ) 
                {
                    CreateComfortDatabase(conn);
                    // With more than one row, each row overwrites the keys, so the last row read
                    // wins. With no rows, the dictionary stays empty.
                    conn.Table<UserAccount>().ToList().ForEach( x => {
                        credentialDict["username"] = x.Username;
                        // A null UserID throws here. The catch below then returns whatever keys
                        // were filled before the failure.
                        credentialDict["userid"] = x.UserID.ToString();
                        credentialDict["accesstoken"] = x.AccessToken;
                        credentialDict["refreshtoken"] = x.RefreshToken;
                    });
                }
            } 
            catch (Exception e)
            {
                // Errors are swallowed, so callers cannot tell a failure apart from an empty
                // store.
                DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
            }
            return credentialDict;
        }

        /// <summary>
        /// Returns whether we have credentials for oauth.
        /// </summary>
        public bool HasCredentialsOAuth() 
        {
            bool returnValue = GetStoredCredentialsOAuth().Any();
            DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "returning", returnValue );
            return returnValue;
        }

        /// <summary>
        /// Gets the current refresh token.
        /// </summary>
        /// <returns>The current refresh token.</returns>
        public string GetCurrentRefreshToken()
        {
            var cred = GetStoredCredentialsOAuth();
            // An empty dictionary gives an empty string instead of a missing-key exception.
            return cred.ContainsKey("refreshtoken") ? cred["refreshtoken"] : string.Empty;
        }

        /// <summary>
        /// Deletes a user.
        /// </summary>
        /// <returns><c>true</c>, if user comfort credentials was deleted, <c>false</c> otherwise.</returns>
        /// <param name="userName">User name.</param>
        public bool DeleteUserComfortCredentials(string userName)
        {
            try {
                Insights.Identify("X-Xamarin-Identify-Guest", null);

                // This counts dictionary keys, not rows. It is 4 whenever any row exists, whatever
                // the number of accounts.
                int totalNumOfAccounts = GetStoredCredentialsOAuth().Count;

                if (totalNumOfAccounts == 0) 
                {
                    DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "No user accounts");
                    return false;
                }
                    
                using ( var conn = GetConnection("datastore.db", "DATABASE_PASSWORD_PLACEHOLDER") ) 
                {
                    CreateComfortDatabase(conn);
					var tableQ = conn.Table<UserAccount>();
					// Columns[0] is taken to be Username, the primary key. The delete is
					// parameterised, so userName is never spliced into the SQL.
					var query = string.Format ("DELETE FROM {0} WHERE {1} = ?", tableQ.Table.TableName, tableQ.Table.Columns[0].Name);
                   	// A DELETE run through Query returns no rows, so results.Count is 0 here. The
                   	// failure branch below is reached only when the count above is also 0.
                   	var results = conn.Query<UserAccount>( query, userName);    

                    if (results != null && totalNumOfAccounts == results.Count) 
                    {
                        DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Error deleting use account");
                        return false;
                    }
                }
            } 
            catch (Exception e) 
            {
                DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
                return false;
			}
			DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name);
			return true;
		}

		/// <summary>
		/// Updates the name of the user.
		/// </summary>
		/// <param name="userName">User name.</param>
        public bool UpdateUserName(string userName)
        {
            DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, userName);

            try {
                // local sqlite store
                using ( var conn = GetConnection("datastore.db", "DATABASE_PASSWORD_PLACEHOLDER") ) 
                {
                    // This opens a second connection to the same file while conn is still open.
                    var lastCred = GetStoredCredentialsOAuth();
                    CreateComfortDatabase(conn);
                    // Username is the key, so a new name inserts a second row. The row under the
                    // old name is then removed so only one remains.
                    conn.InsertOrReplace( new UserAccount { Username = userName, Password = "", UserID = lastCred["userid"], AccessToken = lastCred["accesstoken"], RefreshToken = lastCred["refreshtoken"] } );
                    if (lastCred["username"] != userName)
                        conn.Execute("DELETE FROM UserAccount WHERE Username = ?", lastCred["username"]);
                }
            } 
            catch (Exception e) 
            {
                DebugRelativeMessage(MethodInfo.GetCurrentMethod().Name, "Exception", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calls to this method are removed from non-DEBUG builds, including the evaluation of
        /// their arguments.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugRelativeMessage(string methodName, params object[] stringParams)
        {
        }
    }
}
