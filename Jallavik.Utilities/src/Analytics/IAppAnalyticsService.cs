using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Honeywell.AppAnalyticsService
{
	/// <summary>
	/// Tracks events and exceptions. The caller's file and member are filled in by the compiler.
	/// </summary>
	public interface IAppAnalyticsService
	{
		void TrackEvent(string eventName, Dictionary<string, string> extras = null,
			[CallerFilePath] string callerFilePath = null, [CallerMemberName] string callerMemberName = null);

		void TrackException(Exception exception, string message = null, Dictionary<string, string> extras = null,
			[CallerFilePath] string callerFilePath = null, [CallerMemberName] string callerMemberName = null);
	}
}
