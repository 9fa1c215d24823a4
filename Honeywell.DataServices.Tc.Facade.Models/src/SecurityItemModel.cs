/*
 * Holds one SecurityAlarmStatus; when unset it reads 0, which matches no named status.
 */
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;

namespace Honeywell.DataServices.Tc.Facade.Models
{
    public class SecurityItemModel
    {
        public SecurityAlarmStatus SecurityAlarmStatus { get; set; }
    }
}
