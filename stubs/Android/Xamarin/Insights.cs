// Stands in for the Xamarin.Insights analytics service: an analytics service is not rebuilt
// here, so events, reports and identities go nowhere.
using System;
using System.Collections.Generic;

namespace Xamarin
{
    public static class Insights
    {
        public enum Severity
        {
            Warning,
            Error,
            Critical
        }

        public static void Track(string trackIdentifier, string key, string value)
        {
        }

        public static void Report(Exception exception, Severity warningLevel)
        {
        }

        public static void Identify(string uid, string key, string value)
        {
        }

        public static void Identify(string uid, IDictionary<string, string> table)
        {
        }
    }
}
