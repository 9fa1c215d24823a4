using System;

namespace Jallavik.Plugin.Logger.Abstractions
{
	/// <summary>
	/// One kept log line: when it was written and its text as written.
	/// </summary>
	public class StoredLogMessage
	{
		public DateTime Timestamp { get; set; }
		public string RawMessage { get; set; }
	}
}
