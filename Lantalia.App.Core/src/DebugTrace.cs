/*
 * Sends MvvmCross trace output to a logger service. Each Trace overload reduces its input to one
 * finished string and passes it to the string-only overload. That overload picks the logger named
 * by the tag and maps the trace level to a log level.
 */
using Honeywell.AppAnalyticsService;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using System;
using Jallavik.Plugin.Logger.Abstractions;

namespace Lantalia.App.Core
{
    public class DebugTrace : IMvxTrace
    {
        private readonly ILoggerService _loggerService;

        public DebugTrace(ILoggerService loggerService)
        {
            _loggerService = loggerService;
        }

        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
            Trace(level, tag, message.Invoke());
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
                // A format string whose placeholders don't match args throws FormatException. The
                // exception is reported to analytics and the trace line is dropped.
                Trace(level, tag, string.Format(message, args));
            }
            catch (FormatException ex)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(ex, $"Exception during trace of message \"{message}\" with level \"{level}\"");
            }
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            var logLevel = GetLoggerLevel(level);
            _loggerService.GetLogger(tag).Log(logLevel, message, null);
        }

        /// <summary>
        /// Only Warning and Error keep their own level; every other trace level is logged as Debug.
        /// </summary>
        private static LogLevel GetLoggerLevel(MvxTraceLevel level)
        {
            return level switch
            {
                MvxTraceLevel.Warning => LogLevel.Warning,
                MvxTraceLevel.Error => LogLevel.Error,
                _ => LogLevel.Debug
            };
        }
    }
}
