/*
 * Unknown is 0, the default; only GsmImsi declares an EnumMember name.
 */
using System;
using System.Runtime.Serialization;

namespace Obdalia.Api.Models.Panel.Enum
{
    public enum Param
    {
        Unknown,
        GsmVoiceNumber,
        [EnumMember(Value="gsm_imsi")]
        GsmImsi,
        Provider,
        Label
    };
}
