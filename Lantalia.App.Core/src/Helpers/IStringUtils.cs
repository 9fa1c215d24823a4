/*
 * Declares text formatting for title case, temperatures (plain or nullable) and hour and minute
 * labels, plus two language flags.
 */
using System;

namespace Lantalia.App.Core.Helpers
{
    public interface IStringUtils
    {
        string ToTitleCase(string s);
        string ToTempString(Double temp);
        string ToTempString(Double? temp);
        bool isTurkish { get; }
        bool isHungarian { get; }
        string GetHour(int value);
        string GetHours(int value);
        string GetMinutes(int value);
    }
}
