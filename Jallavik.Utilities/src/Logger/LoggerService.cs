/*
 * Keeps log lines in daily text files and reads them back in date order. Every FileLogger handed
 * out by GetLogger calls the private Write, and all file access goes through one lock, so appends,
 * reads and deletes do not overlap within this service. LogFiles decides by file name which files
 * belong to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Jallavik.Plugin.Logger.Abstractions;

namespace Jallavik.Plugin.Logger
{
	/// <summary>
	/// Writes every message as one line to a file per day, "log-yyyyMMdd.txt", in the configured
	/// folder. Files older than ArchiveMaxDays are deleted when the service is created. The kept
	/// lines are read back by GetAllLogMessages, e.g. to attach them to a crash report.
	/// </summary>
	public class LoggerService : ILoggerService
	{
		private const string FilePrefix = "log-";
		private const string DateFormat = "yyyyMMdd";
		private const string TimestampFormat = "yyyy-MM-dd HH:mm:ss.fff";

		private readonly object _lock = new object();
		private readonly Dictionary<string, ILogger> _loggers = new Dictionary<string, ILogger>();

		public LoggerService(ILoggerServiceConfig configuration)
		{
			Configuration = configuration;
			// With ArchiveMaxDays 7, a file dated eight days back is deleted and one dated seven
			// days back is kept, since only strictly older dates go.
			var oldest = DateTime.Today.AddDays(-configuration.ArchiveMaxDays);
			foreach (var file in LogFiles().Where(x => x.Date < oldest))
			{
				File.Delete(file.Path);
			}
		}

		public ILoggerServiceConfig Configuration { get; }

		/// <summary>
		/// One logger per tag; a null tag shares the logger of the empty tag.
		/// </summary>
		public ILogger GetLogger(string tag)
		{
			tag = tag ?? string.Empty;
			lock (_lock)
			{
				if (!_loggers.TryGetValue(tag, out var logger))
				{
					logger = new FileLogger(this, tag);
					_loggers.Add(tag, logger);
				}
				return logger;
			}
		}

		public Task<List<StoredLogMessage>> GetAllLogMessages()
		{
			lock (_lock)
			{
				// Oldest file first, lines in file order. The first 23 characters, the length of
				// TimestampFormat, are parsed back; a shorter or unparsable line keeps its text
				// with DateTime.MinValue as its timestamp. Reading is synchronous, and the
				// returned task is already complete.
				var messages = LogFiles().OrderBy(x => x.Date)
					.SelectMany(x => File.ReadAllLines(x.Path))
					.Select(line => new StoredLogMessage
					{
						Timestamp = line.Length >= TimestampFormat.Length && DateTime.TryParseExact(line.Substring(0, TimestampFormat.Length),
							TimestampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var timestamp) ? timestamp : DateTime.MinValue,
						RawMessage = line
					})
					.ToList();
				return Task.FromResult(messages);
			}
		}

		public void DeleteAllLogMessages()
		{
			lock (_lock)
			{
				foreach (var file in LogFiles())
				{
					File.Delete(file.Path);
				}
			}
		}

		private void Write(LogLevel level, string tag, string message, Exception exception)
		{
			// One clock reading sets both the line's timestamp and its day file, so a line written
			// just before midnight lands in that day's file.
			var now = DateTime.Now;
			var line = $"{now.ToString(TimestampFormat, CultureInfo.InvariantCulture)} {level} {tag}: {message}";
			if (exception != null)
			{
				line += " " + exception;
			}
			// One message stays one line, so it is read back as one stored message.
			line = line.Replace("\r", " ").Replace("\n", " ");
			lock (_lock)
			{
				// Creates the folder on the first write and again if it has gone; it does nothing
				// when the folder exists.
				Directory.CreateDirectory(Configuration.LogFilesFolderPath);
				var path = Path.Combine(Configuration.LogFilesFolderPath, FilePrefix + now.ToString(DateFormat, CultureInfo.InvariantCulture) + ".txt");
				File.AppendAllText(path, line + Environment.NewLine);
			}
		}

		private List<(string Path, DateTime Date)> LogFiles()
		{
			var files = new List<(string Path, DateTime Date)>();
			if (Directory.Exists(Configuration.LogFilesFolderPath))
			{
				foreach (var path in Directory.GetFiles(Configuration.LogFilesFolderPath, FilePrefix + "*.txt"))
				{
					// Only names that parse as log- plus yyyyMMdd count; other matching files are
					// never read, archived or deleted. A missing folder gives an empty list.
					var name = Path.GetFileNameWithoutExtension(path).Substring(FilePrefix.Length);
					if (DateTime.TryParseExact(name, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
					{
						files.Add((path, date));
					}
				}
			}
			return files;
		}

		private class FileLogger : ILogger
		{
			private readonly LoggerService _service;

			public FileLogger(LoggerService service, string tag)
			{
				_service = service;
				Tag = tag;
			}

			public string Tag { get; }

			/// <summary>
			/// Every level method ends here, with this logger's tag.
			/// </summary>
			public void Log(LogLevel level, string message, Exception exception = null) => _service.Write(level, Tag, message, exception);
			public void Trace(string message, Exception exception = null) => Log(LogLevel.Trace, message, exception);
			public void Debug(string message, Exception exception = null) => Log(LogLevel.Debug, message, exception);
			public void Information(string message, Exception exception = null) => Log(LogLevel.Information, message, exception);
			public void Warning(string message, Exception exception = null) => Log(LogLevel.Warning, message, exception);
			public void Error(string message, Exception exception = null) => Log(LogLevel.Error, message, exception);
			public void Fatal(string message, Exception exception = null) => Log(LogLevel.Fatal, message, exception);
		}
	}
}
