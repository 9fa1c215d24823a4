/*
 * Severities from Trace up to Fatal; log lines show them by name.
 */
namespace Jallavik.Plugin.Logger.Abstractions
{
	public enum LogLevel
	{
		Trace,
		Debug,
		Information,
		Warning,
		Error,
		Fatal
	}
}
