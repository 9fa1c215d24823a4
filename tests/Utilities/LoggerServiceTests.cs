/*
 * Checks LoggerService against a temporary folder. Creating the service with a two-day archive
 * limit removes a log file dated three days back. Messages written through named and unnamed
 * loggers come back from GetAllLogMessages in the order they were written, and
 * DeleteAllLogMessages empties it. Dispose deletes the folder if the test made it.
 */
using System;
using System.IO;
using System.Linq;
using Jallavik.Plugin.Logger;
using Jallavik.Plugin.Logger.Abstractions;
using Xunit;

namespace Tests.Utilities
{
	public class LoggerServiceTests : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_folder))
			{
				Directory.Delete(_folder, true);
			}
		}

		[Fact]
		public void MessagesAreKeptAndOldFilesArchivedAway()
		{
			Directory.CreateDirectory(_folder);
			// Today minus 3 days is older than the two-day limit, so building the service removes
			// this file.
			var old = Path.Combine(_folder, "log-" + DateTime.Today.AddDays(-3).ToString("yyyyMMdd") + ".txt");
			File.WriteAllText(old, "2000-01-01 00:00:00.000 Debug Old: gone" + Environment.NewLine);

			var service = new LoggerService(new Config { LogFilesFolderPath = _folder, ArchiveMaxDays = 2 });
			Assert.False(File.Exists(old));

			service.GetLogger("Login").Information("signed in");
			// A null tag leaves nothing between the level and the colon, and the exception's line
			// break comes back as a space.
			service.GetLogger(null).Warning("failed", new InvalidOperationException("line1\nline2"));

			var messages = service.GetAllLogMessages().Result;
			Assert.Equal(2, messages.Count);
			Assert.EndsWith("Information Login: signed in", messages[0].RawMessage);
			Assert.Contains("Warning : failed System.InvalidOperationException: line1 line2", messages[1].RawMessage);
			Assert.True(messages[0].Timestamp > DateTime.Now.AddMinutes(-1));

			service.DeleteAllLogMessages();
			Assert.Empty(service.GetAllLogMessages().Result);
		}

		private class Config : ILoggerServiceConfig
		{
			public string LogFilesFolderPath { get; set; }
			public int ArchiveMaxDays { get; set; }
		}
	}
}
