namespace Jallavik.Plugin.Logger.Abstractions
{
	public interface ILoggerServiceConfig
	{
		/// <summary>
		/// The folder the log files are written to.
		/// </summary>
		string LogFilesFolderPath { get; }

		/// <summary>
		/// Log files older than this many days are deleted.
		/// </summary>
		int ArchiveMaxDays { get; }
	}
}
