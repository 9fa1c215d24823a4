/*
 * Logging service that records nothing. Its loggers discard every call, it stores no messages, and
 * its configuration reports an empty folder path and zero archive days. A logger is created the
 * first time its tag is requested and then cached, so later requests for that tag return the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Jallavik.Plugin.Logger.Abstractions;

namespace Lantalia.App.Core.Services
{
    public class EmptyLoggerService : ILoggerService
    {
        readonly Dictionary<string, ILogger> _loggerInstances;

        /// <summary>
        /// Builds a new config object on every read.
        /// </summary>
        public ILoggerServiceConfig Configuration { get => new EmptyLoggerServiceConfig(); }

        public EmptyLoggerService()
        {
            _loggerInstances = new Dictionary<string, ILogger>();
        }

        public Task<List<StoredLogMessage>> GetAllLogMessages()
        {
            // Completes at once with a new empty list.
            return Task.FromResult(new List<StoredLogMessage>());
        }

        public ILogger GetLogger(string tag)
        {
            // A null tag throws ArgumentNullException from the dictionary lookup.
            if (!_loggerInstances.TryGetValue(tag, out ILogger logger))
            {
                logger = new EmptyLogger(tag);
                _loggerInstances.Add(tag, logger);
            }
            return logger;
        }

        public void DeleteAllLogMessages()
        {
            // Nothing to delete
        }

        /// <summary>
        /// Keeps only its tag, and every log method has an empty body.
        /// </summary>
        public class EmptyLogger : ILogger
        {
            public string Tag { get; }

            public EmptyLogger(string tag)
            {
                Tag = tag;
            }

            public void Debug(string message, Exception exception = null)
            { }

            public void Error(string message, Exception exception = null)
            { }

            public void Fatal(string message, Exception exception = null)
            { }

            public void Information(string message, Exception exception = null)
            { }

            public void Log(LogLevel level, string message, Exception exception = null)
            { }

            public void Trace(string message, Exception exception = null)
            { }

            public void Warning(string message, Exception exception = null)
            { }
        }

        public class EmptyLoggerServiceConfig : ILoggerServiceConfig
        {
            public string LogFilesFolderPath { get => string.Empty; }
            public int ArchiveMaxDays { get => 0; }
        }
    }
}
