/*
 * Three string constants, named as header names, so every caller shares one spelling.
 */
namespace RenleTec.WebApi.Models
{
	public sealed class Constants
	{
		public const string UserIDHeaderName = "UserID";
		public const string FilterHeaderName = "Filter";
		public const string PageCountHeaderName = "PageCount";
	}
}
