using System.Collections.Generic;

namespace LocalDataStore.Interfaces
{
	/// <summary>
	/// The comfort-account part of the local store: the OAuth credentials of the signed-in user.
	/// Jallavik.LocalDataStore.ILocalDataStore extends it with the security credentials.
	/// </summary>
	public interface ILocalDataStore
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
	}
}
