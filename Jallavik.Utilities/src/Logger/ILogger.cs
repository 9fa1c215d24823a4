/*
 * Logs under a fixed Tag at six levels; in LoggerService's FileLogger each level method is Log
 * with the level of its name, and the Tag goes into every line written.
 */
using System;

namespace Jallavik.Plugin.Logger.Abstractions
{
	/// <summary>
	/// Writes messages under one tag.
	/// </summary>
	public interface ILogger
	{
		string Tag { get; }
		void Log(LogLevel level, string message, Exception exception = null);
		void Trace(string message, Exception exception = null);
		void Debug(string message, Exception exception = null);
		void Information(string message, Exception exception = null);
		void Warning(string message, Exception exception = null);
		void Error(string message, Exception exception = null);
		void Fatal(string message, Exception exception = null);
	}
}
