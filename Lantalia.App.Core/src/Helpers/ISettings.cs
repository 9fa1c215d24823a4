/*
 * Declares one-time display flags, analytics and crash tracking states, and methods that read and
 * write PIN data by user and location pair and the store review prompt values.
 */
using System;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.Helpers
{
    /// <summary>
    /// Stores user preferences, PINs keyed by user and location, and the state of store review
    /// prompts.
    /// </summary>
    public interface ISettings
    {
        bool HasViewedSetTempHelpGuide { get; set; }
        bool HasShownDataSharingPopup { get; set; }
        /// <summary>
        /// TrackingServiceStatus has three states, and NotSet is the same value as
        /// EnabledOnlyLocally.
        /// </summary>
        TrackingServiceStatus AnalyticsStatus { get; set; }
        TrackingServiceStatus CrashesStatus { get; set; }

        void RemovePin(string userId, string locationId);
        /// <summary>
        /// The date is passed as a string here, while SetDateLastPromptedForReview takes a
        /// DateTime.
        /// </summary>
        void AddPinIncorrectDateTime(string userId, string locationId, string date);
        string GetPin(string userId, string locationId);
        string GetPinIncorrectDateTime(string userId, string locationId);
        void SetSuccessProcessCompleteCount(int count);
        int GetSuccessProcessCompleteCount();
        void SetLastVersionPromptedForReview(string version);
        string GetLastVersionPromptedForReview();
        void SetDateLastPromptedForReview(DateTime date);
        DateTime GetDateLastPromptedForReview();
    }
}
