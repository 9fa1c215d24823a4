/*
 * Installs an App Center Crashes callback that attaches the app's stored log messages to crash
 * reports as a plain-text file. SetErrorAttachments registers the delegate, and each time the SDK
 * invokes it, the delegate calls GetLogMessagesAsBytes with the configured size limit. That method
 * reads every stored message from the logger service and orders them newest first. It then joins
 * them with newlines, encodes them as UTF-8 and truncates the bytes to the limit. When no messages
 * exist, the callback returns an empty array, so no attachment is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Crashes;
using Jallavik.Plugin.Logger.Abstractions;
using Lantalia.App.Config;

namespace Lantalia.App.Core.Helpers
{
    public class AppCenterCrashesHelper
    {
        private readonly ILoggerService _loggerService;
        
        public AppCenterCrashesHelper(ILoggerService loggerService)
        {
            _loggerService = loggerService;
        }
        
        public void SetErrorAttachments()
        {
            // It may be tempting to put GetLogMessagesAsBytes in GetErrorAttachments, however this 
            // failed when we tested it. GetErrorAttachments is not awaited.
            Microsoft.AppCenter.Crashes.Crashes.GetErrorAttachments = (report) =>
            {
                byte[] logMessagesBytes = GetLogMessagesAsBytes(AppConstants.AppCenterCrashesAttachmentSizeLimit);

                // An empty byte array means no stored messages, so no zero-length attachment is
                // created.
                if (logMessagesBytes.Length > 0)
                {
                    ErrorAttachmentLog[] attachments = { ErrorAttachmentLog.AttachmentWithBinary(logMessagesBytes, "log_messages.txt", "text/plain") };
                    return attachments;
                }

                return new ErrorAttachmentLog[0];
            };
        }
        
        /// <summary>
        /// Truncation counts bytes, not characters, so a multi-byte UTF-8 character at the cut can
        /// be split. Because messages are newest first, the oldest text is the part dropped; for
        /// example, a limit of 10 keeps only the first 10 bytes of the newest message.
        /// </summary>
        public byte[] GetLogMessagesAsBytes(int maxSize)
        {
            return GetLogMessagesAsBytes().Take(maxSize).ToArray();
        }

        private byte[] GetLogMessagesAsBytes()
        {
            // Result blocks until the logger's task finishes, because the attachment delegate must
            // return synchronously. A null or empty list yields an empty array.
            List<StoredLogMessage> allLogMessages = _loggerService.GetAllLogMessages().Result;
            if (allLogMessages != null && allLogMessages.Any())
            {
                string logMessagesText = string.Join(Environment.NewLine, allLogMessages.OrderByDescending(x => x.Timestamp).Select(x => x.RawMessage));
                return System.Text.Encoding.UTF8.GetBytes(logMessagesText);
            }
            
            return new byte[0];
        }
    }
}
