namespace Jallavik.Utilities
{
	/// <summary>
	/// Typed enum parsing, e.g. Enum&lt;FaultType&gt;.Parse(y.FaultType.ToString()) to map one enum onto
	/// another by member name. An unknown name throws ArgumentException.
	/// </summary>
	public static class Enum<T> where T : struct, System.Enum
	{
		public static T Parse(string value)
		{
			return (T)System.Enum.Parse(typeof(T), value, true);
		}
	}
}
