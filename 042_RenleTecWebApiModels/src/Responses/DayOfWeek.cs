/*
 * Each day is its own bit, Sunday 1 through Saturday 64, so several days can fit in one byte.
 */
using System;

namespace RenleTec.WebApi.Models.Responses
{
    public enum DayOfWeek : byte
    {
        Sunday = 1 << 0,

        Monday = 1 << 1,

        Tuesday = 1 << 2,

        Wednesday = 1 << 3,

        Thursday = 1 << 4,

        Friday = 1 << 5,

        Saturday = 1 << 6
    }
}
