/*
 * Holds the alarm status; an unset value reads 0, which is not a named SecurityAlarmStatus member.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response
{
    public class SystemStatusResponse
    { 
        public SecurityAlarmStatus AlarmStatus { get; set; }
    }
}
