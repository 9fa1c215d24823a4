/*
 * Both tests go through the demo facades only. A zone hold set through ZoneFacade must be returned
 * by LocationFacade, and an arm command must be reflected by the next status read.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;
using Lantalia.DataServices.Facades.Demo.AppFacade;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Xunit;
using LocationFacade = Lantalia.DataServices.Facades.Demo.AppFacade.LocationFacade;
using ZoneFacade = Lantalia.DataServices.Facades.Demo.AppFacade.ZoneFacade;
using DemoSecuritySystemStatusFacade = Honeywell.DataServices.Tc.FacadeDemo.SecuritySystemStatusFacade;

namespace Tests.Facades
{
    /// <summary>
    /// Demo mode: the demo facades answer from DemoService's data, and a change made through one
    /// facade is what the next read through another returns.
    /// </summary>
    public class DemoFacadeTests
    {
        [Fact]
        public async Task ATemperatureHoldShowsInTheLocationsZoneData()
        {
            var demo = new DemoService(new SecurityDemoService());
            // The zone id is taken from the first zone of the demo's EvoTouch system for location
            // "0", so the test does not depend on a fixed id.
            var zoneId = demo.GetEvoTouchSystem("0").Zones[0].Id;

            // A PermanentOverride at 23.5 should show as an active override held permanently at
            // that temperature.
            await new ZoneFacade(demo).SetHeatZoneTemp(new SetTempRequest
            {
                ZoneId = zoneId,
                ThermostatType = ThermostatModelType.Generic,
                Status = SetpointStatus.PermanentOverride,
                TargetHeatTemperature = 23.5m
            });
            // A second facade is built over the same DemoService object; that shared object is the
            // only link between the write and this read.
            var location = await new LocationFacade(demo).LocationSystem(new LocationSystemRequest { LocationId = "0" }, false);

            // Single fails the test unless exactly one zone in the location has this id.
            var zone = location.Content.LocationModel.Zones.Single(x => x.Id == zoneId);
            Assert.Equal(23.5m, zone.TargetHeatTemperature);
            Assert.True(zone.OverrideActive);
            Assert.True(zone.HoldTemperaturePermanently);
        }

        [Fact]
        public async Task TheAlarmStateFollowsTheLastCommand()
        {
            // The status facade gets its own SecurityDemoService, so the arm state starts from
            // that object's data, not from the first test's.
            var facade = new DemoSecuritySystemStatusFacade(new SecurityDemoService(), new SecuritySystemStatusTrackerFacade());

            await facade.PutSecuritySystemStatus(new SystemStatusRequest { Command = "partialArm" });
            var status = await facade.GetSecuritySystemStatus(new SystemStatusRequest(), CancellationToken.None);

            // After a "partialArm" command, the next read reports PartiallyArmed.
            Assert.Equal(SecurityAlarmStatus.PartiallyArmed, status.Content.AlarmStatus);
        }
    }
}
