/*
 * A null test callable as an extension, even on null references.
 */
namespace Jallavik.Utilities
{
	public static class ObjectExtensions
	{
		public static bool IsNotNull(this object value)
		{
			return value != null;
		}
	}
}
