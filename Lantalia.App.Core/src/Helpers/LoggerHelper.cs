/*
 * Wraps the logger service from the MvvmCross container so callers log with a tag and a member
 * name that the compiler fills in. Each level-specific method forwards to Log, which derives the
 * tag from the calling source file's name and prefixes the message with the calling member.
 * TraceView builds a similar message for views and logs it at trace level.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using MvvmCross.Platform;
using Jallavik.Plugin.Logger.Abstractions;

namespace Lantalia.App.Core.Helpers
{
    public static class LoggerHelper
    {
        /// <summary>
        /// Resolved from the container on every access rather than cached, so ILoggerService must
        /// be registered before any method here runs.
        /// </summary>
        private static ILoggerService LoggerService => Mvx.Resolve<ILoggerService>();

        /// <summary>
        /// Log's view, the tag will be the name of the View without the ".xaml" extension
        /// e.g. "App.NewFile.xmal" => will log a tag of "App.NewFile"
        /// </summary>
        /// <param name="callerFilePath">Caller file path.</param>
        /// <param name="callerMemberName">Caller member name.</param>
        public static void TraceView([CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            if (!string.IsNullOrEmpty(callerFilePath))
            {
                // Only the last extension is removed: "/Views/Home.xaml" becomes "Home", while
                // "/Views/Home.xaml.cs" becomes "Home.xaml". Called from OnAppearing in the first
                // case, the message is "View Home.OnAppearing".
                var viewName = Path.GetFileNameWithoutExtension(callerFilePath);
                var message = $"View {viewName}";
                if (!string.IsNullOrEmpty(callerMemberName))
                {
                    message += $".{callerMemberName}";
                }
                LoggerService.GetLogger(viewName).Trace(message, null);
            }
        }

        public static void Log(LogLevel level, string message, Exception exception = null, [CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            // With no caller path the tag is null, and GetLogger receives null.
            string tag = !string.IsNullOrEmpty(callerFilePath) ? Path.GetFileNameWithoutExtension(callerFilePath) : null;

            var logger = LoggerService.GetLogger(tag);

            message = message ?? string.Empty;
            // For example, member "Save" and message "done" give "Save: done". A null message
            // becomes empty first, giving "Save: ".
            message = !string.IsNullOrEmpty(callerMemberName) ? $"{callerMemberName}: {message}" : message;
            logger.Log(level, message, exception);
        }

        /// <summary>
        /// The wrappers pass their own caller information on explicitly. Without this, Log's
        /// attributes would record this file and the wrapper's name instead of the real call site.
        /// </summary>
        public static void Trace(string message, Exception exception = null, [CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            Log(LogLevel.Trace, message, exception, callerFilePath, callerMemberName);
        }

        public static void Debug(string message, Exception exception = null, [CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            Log(LogLevel.Debug, message, exception, callerFilePath, callerMemberName);
        }

        public static void Information(string message, Exception exception = null, [CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            Log(LogLevel.Information, message, exception, callerFilePath, callerMemberName);
        }

        public static void Warning(string message, Exception exception = null, [CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            Log(LogLevel.Warning, message, exception, callerFilePath, callerMemberName);
        }

        public static void Error(string message, Exception exception = null, [CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            Log(LogLevel.Error, message, exception, callerFilePath, callerMemberName);
        }

        public static void Fatal(string message, Exception exception = null, [CallerFilePath]string callerFilePath = null, [CallerMemberName] string callerMemberName = null)
        {
            Log(LogLevel.Fatal, message, exception, callerFilePath, callerMemberName);
        }
    }
}
