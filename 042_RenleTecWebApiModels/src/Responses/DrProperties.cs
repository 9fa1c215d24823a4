/*
 * Event capability data. It holds one bool per load kind or feature, flags for setpoint and
 * delta-setpoint capability, a DutyCycle value, and short limits for the number of phases and the
 * message length.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class DrProperties
	{
		public bool HVAC { get; set; }
		public bool HeaterStripOrBaseboard { get; set; }
		public bool WaterHeater { get; set; }
		public bool PoolPump { get; set; }
		public bool SmartAppliances { get; set; }
		public bool IrrigationPump { get; set; }
		public bool ManagedLoads { get; set; }
		public bool SimpleMiscLoads { get; set; }
		public bool ExteriorLighting { get; set; }
		public bool InteriorLighting { get; set; }
		public bool ElectricVehicle { get; set; }
		public bool GenerationSystems { get; set; }
		public bool SetpointCapable { get; set; }
		public bool DeltaSetpointCapable { get; set; }
		public short MaxPhases { get; set; }
		public DutyCycle DutyCycleCapable { get; set; }
		public bool Fan { get; set; }
		public short MaxMessageLength { get; set; }
	}
}
