/*
 * Names device parameters; Unknown is 0, so it is the default value of the type.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Enum
{
    public enum SecurityDeviceParam
    {
        Unknown = 0,
        GsmVoiceNumber = 1,
        GsmImsi = 2,
        Provider = 3,
        Label = 4
    }
}
