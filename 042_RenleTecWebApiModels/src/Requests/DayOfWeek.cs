/*
 * Names the seven weekdays Monday first, numbered 0 to 6.
 */
using System;

namespace RenleTec.WebApi.Models.Requests
{
    public enum DayOfWeek
    {
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
}
