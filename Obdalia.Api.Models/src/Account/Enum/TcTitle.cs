/*
 * Account titles whose numeric values are fixed at 0, 1 and 2.
 */
using System;

namespace Obdalia.Api.Models.Account.Enum
{
    public enum TcTitle
    {
        Mr = 0,

        Mrs = 1,

        Miss = 2
    }

}
