/*
 * Maps one stored security-panel login per row, with names matching the UserSecurityAccount table
 * and its columns.
 */
using SQLite;

namespace Jallavik.LocalDataStore
{
	public class UserSecurityAccount
	{
		/// <summary>
		/// One row per location, so InsertOrReplace overwrites that location's whole row.
		/// </summary>
		[PrimaryKey]
		public int LocationID { get; set; }
		public string UserID { get; set; }
		public string Username { get; set; }
		public string EmailAddress { get; set; }
		public string Password { get; set; }
		public string LanguageId { get; set; }
		public string Park { get; set; }
		public string PanelSerial { get; set; }
		public string AccessToken { get; set; }
		public string RefreshToken { get; set; }
		public string Pin { get; set; }
	}
}
