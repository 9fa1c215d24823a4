/*
 * Counts successful completions of a process and, once enough have occurred, asks the user for a
 * store review at most once per app version. UpdateSuccessProcessCompleteCount is the entry point
 * and increments the persisted counter in ISettings. CheckAndAskForReview then uses the stored
 * last-prompt version and date to decide whether RequestReview runs. RequestReview shows either
 * the native prompt or an alert and records the prompt.
 */
using System;
using System.Threading.Tasks;
using Plugin.StoreReview.Abstractions;
using Jallavik.Plugin.Alert.Abstractions;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Xamarin.Essentials;
using Xamarin.Essentials.Interfaces;
using IAlert = Jallavik.Plugin.Alert.Abstractions.IAlert;

namespace Lantalia.App.Core.Helpers
{
	public class StoreReviewHelper : IStoreReviewHelper
	{
		private const int RequiredProcessComplete = 5;

		private static TimeSpan requiredNumberOfDaysBeforeFirstReviewRequest = TimeSpan.FromDays(14);
		/// <summary>
		/// Static initializers run in textual order, so this line relies on the 14-day value above
		/// being set first, giving (365 − 14) / 2 = 175.5 days. If moved above it, this line would
		/// read TimeSpan.Zero and give 182.5 days.
		/// </summary>
		private static TimeSpan requiredNumberOfDaysAfterFirstReviewRequest = TimeSpan.FromTicks((TimeSpan.FromDays(365).Ticks - requiredNumberOfDaysBeforeFirstReviewRequest.Ticks) / 2);

		private readonly IDeviceInfo _deviceInfo;
		private readonly IAppInfo _appInfo;
		private readonly IStoreReview _storeReview;
		private readonly IDemoDetectorService _demoDetector;
		private readonly ISettings _settings;
		private readonly IAlert _alertService;

		public StoreReviewHelper(IDeviceInfo deviceInfo, 
			IAppInfo appInfo, 
			IStoreReview storeReview, 
			IDemoDetectorService demoDetector, 
			ISettings settings, 
			IAlert alert)
		{
			_deviceInfo = deviceInfo;
			_appInfo = appInfo;
			_storeReview = storeReview;
			_demoDetector = demoDetector;
			_settings = settings;
			_alertService = alert;
		}

		public async Task UpdateSuccessProcessCompleteCount()
		{
			if (_demoDetector.IsDemoActive())
			{
				// Don't increase success count and don't prompt user for review when demo is enabled
				return;
			}

			var successProcessCount = _settings.GetSuccessProcessCompleteCount();
			// The counter is persisted and never reset here, so after the fifth success every
			// later success runs the check again.
			_settings.SetSuccessProcessCompleteCount(successProcessCount + 1);

			if (_settings.GetSuccessProcessCompleteCount() >= RequiredProcessComplete)
			{
				await CheckAndAskForReview();
			}
		}

		private Task CheckAndAskForReview()
		{
			var taskCompletionSource = new TaskCompletionSource<object>();
			var lastPromptedVersion = _settings.GetLastVersionPromptedForReview();
			var timeGap = _settings.GetDateLastPromptedForReview();

			// An empty stored version means no prompt has been recorded yet, and only the 14-day
			// gap since the stored date applies. Otherwise a prompt needs both a different app
			// version and at least 175.5 days since the last one.
			if (string.IsNullOrEmpty(lastPromptedVersion))
			{
				if (DateTime.UtcNow - timeGap >= requiredNumberOfDaysBeforeFirstReviewRequest)
				{
					return RequestReview();
				}
			}
			else if (_appInfo.VersionString != lastPromptedVersion &&
					 DateTime.UtcNow - timeGap >= requiredNumberOfDaysAfterFirstReviewRequest)
			{
				return RequestReview();
			}

			// When no prompt is due, an already completed task is returned.
			taskCompletionSource.SetResult(null);

			return taskCompletionSource.Task;
		}

		private async Task RequestReview()
		{
			if (_deviceInfo.Platform == DevicePlatform.iOS)
			{
				// iOS version 10.3 supports native review pop up
				var iOSVersion = _deviceInfo.Version;
				// The native prompt is used from 10.3 on: 10.3 and 11.0 qualify, while 10.2 falls
				// through to the alert.
				if (iOSVersion.Major > 10 || (iOSVersion.Major == 10 && iOSVersion.Minor >= 3))
				{
					await _storeReview.RequestReview(false);
					_settings.SetLastVersionPromptedForReview(_appInfo.VersionString);
					_settings.SetDateLastPromptedForReview(DateTime.UtcNow);
					return;
				}
			}

			var reviewPopUp = await _alertService.ShowAsync(LocalStrings.RequestReviewTitle, LocalStrings.RequestReviewMessage, LocalStrings.GenericOK, LocalStrings.GenericCANCEL);

			// The alert result is compared with the OK button text, so both must use the same
			// LocalStrings value.
			if (reviewPopUp.Equals(LocalStrings.GenericOK))
			{
				HandleOkAction();
			}

			// Recorded whether the user chose OK or Cancel, so a declined alert still starts the
			// waiting period.
			_settings.SetLastVersionPromptedForReview(_appInfo.VersionString);
			_settings.SetDateLastPromptedForReview(DateTime.UtcNow);
		}

		private void HandleOkAction()
		{
			// Each platform passes its own store identifier to OpenStoreReviewPage.
			if (_deviceInfo.Platform == DevicePlatform.iOS)
			{
				_storeReview.OpenStoreReviewPage("APP_STORE_ID_PLACEHOLDER");
				return;
			}
			_storeReview.OpenStoreReviewPage("com.example.app_package_placeholder");
		}
	}
}
