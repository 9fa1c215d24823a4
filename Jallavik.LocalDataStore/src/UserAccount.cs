/*
 * Maps one comfort credential row by class and property names; Username is the key InsertOrReplace
 * matches on.
 */
using SQLite;

namespace Jallavik.LocalDataStore
{
	public class UserAccount
	{
		[PrimaryKey]
		public string Username { get; set; }
		public string Password { get; set; }
		public string UserID { get; set; }
		public string AccessToken { get; set; }
		public string RefreshToken { get; set; }
	}
}
