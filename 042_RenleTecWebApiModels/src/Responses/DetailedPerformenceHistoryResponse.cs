/*
 * Groups time-stamped history records into one list per kind of reading. Every fragment type
 * derives from DetailedPerformanceHistoryData, so each record carries a device ID and a timestamp
 * alongside its own readings. The fragments are nested inside that base class, which is why the
 * response names each one through DetailedPerformanceHistoryData. The emergency-heat, heat and
 * cool lists share the SystemStagesDataFragment element type, so each of those lists accepts that
 * type or any of its three subclasses.
 */
namespace RenleTec.WebApi.Models.Responses
{
using System;
using System.Collections.Generic;

	/// <summary>
	/// Each list holds one kind of fragment. Lists are null until assigned, so a reply can leave
	/// out any kind of reading.
	/// </summary>
	public class DetailedPerformenceHistoryResponse
	{
		public List<DetailedPerformanceHistoryData.UiDataFragment> UiData { get; set; }
		public List<DetailedPerformanceHistoryData.FanStatusDataFragment> FanStatus { get; set; }
		/// <summary>
		/// These three lists share one element type, so nothing inside a record says which of the
		/// three lists it belongs to; only the list it sits in does.
		/// </summary>
		public List<DetailedPerformanceHistoryData.SystemStagesDataFragment> EmergencyHeatSystemStages { get; set; }
		public List<DetailedPerformanceHistoryData.SystemStagesDataFragment> HeatSystemStages { get; set; }
		public List<DetailedPerformanceHistoryData.SystemStagesDataFragment> CoolSystemStages { get; set; }
		public List<DetailedPerformanceHistoryData.HeatCoolDemandFragment> HeatCoolDemand { get; set; }
		public List<DetailedPerformanceHistoryData.DeltaTemperatureFragment> DeltaTemperature { get; set; }
		public List<DetailedPerformanceHistoryData.HumSetPointFragment> HumSetPoints { get; set; }
		public List<DetailedPerformanceHistoryData.DehumSetPointFragment> DehumSetPoints { get; set; }
		public List<DetailedPerformanceHistoryData.HumidifierRequestFragment> HumRequests { get; set; }
		public List<DetailedPerformanceHistoryData.DehumidifierRequestFragment> DehumRequests { get; set; }
	}

	/// <summary>
	/// The base for every fragment: the device and moment each reading belongs to. It is not
	/// abstract, so it can also be created on its own.
	/// </summary>
	public class DetailedPerformanceHistoryData
	{
		public int DeviceId { get; set; }
		public DateTime Timestamp { get; set; }

		/// <summary>
		/// A snapshot of the user interface state: the system switch, heat and cool setpoints with
		/// their status, the displayed temperature, indoor and outdoor readings, and which switch
		/// positions are allowed.
		/// </summary>
		public class UiDataFragment : DetailedPerformanceHistoryData
		{
			public SystemSwitch SystemSwitch { get; set; }
			public SetpointStatus HeatSetPointStatus { get; set; }
			public decimal HeatSetPoint { get; set; }
			public SetpointStatus CoolSetPointStatus { get; set; }
			public decimal CoolSetPoint { get; set; }
			public decimal DispTemperature { get; set; }
			/// <summary>
			/// This property is a string, not the DisplayedUnits type used by other responses.
			/// Inside this class the bare name DisplayedUnits resolves to this property, so the
			/// type must be qualified if it is needed here.
			/// </summary>
			public string DisplayedUnits { get; set; }
			public decimal IndoorHumidity { get; set; }
			/// <summary>
			/// OutdoorTemp and OutdoorHumidity are virtual while the rest of this class is not, so
			/// only these two can be overridden by a subclass.
			/// </summary>
			public virtual decimal OutdoorTemp { get; set; }
			public virtual decimal OutdoorHumidity { get; set; }
			public bool SwitchCoolAllowed { get; set; }
			public bool SwitchEmergencyHeatAllowed { get; set; }
			public bool SwitchHeatAllowed { get; set; }
			public bool SwitchOffAllowed { get; set; }
			public bool SwitchAutoAllowed { get; set; }
		}

		/// <summary>
		/// Fan state at one moment: the fan speed and minimum speed as decimals, Speeds as a short,
		/// and whether the fan is running.
		/// </summary>
		public class FanStatusDataFragment : DetailedPerformanceHistoryData
		{
			public decimal FanSpeed { get; set; }
			public short Speeds { get; set; }
			public decimal MinSpeed { get; set; }
			public bool Running { get; set; }
		}

		/// <summary>
		/// Six numbered stages, each with an equipment-type byte, an ID byte and two flags. A
		/// stage's four members share its number; for example, Stg3ID and Stg3Disabled both
		/// describe stage 3.
		/// </summary>
		public class SystemStagesDataFragment : DetailedPerformanceHistoryData
		{
			public byte Stg1EquipmentType { get; set; }
			public byte Stg1ID { get; set; }
			public bool Stg1CommLossUse { get; set; }
			public bool Stg1Disabled { get; set; }
			public byte Stg2EquipmentType { get; set; }
			public byte Stg2ID { get; set; }
			public bool Stg2CommLossUse { get; set; }
			public bool Stg2Disabled { get; set; }
			public byte Stg3EquipmentType { get; set; }
			public byte Stg3ID { get; set; }
			public bool Stg3CommLossUse { get; set; }
			public bool Stg3Disabled { get; set; }
			public byte Stg4EquipmentType { get; set; }
			public byte Stg4ID { get; set; }
			public bool Stg4CommLossUse { get; set; }
			public bool Stg4Disabled { get; set; }
			public byte Stg5EquipmentType { get; set; }
			public byte Stg5ID { get; set; }
			public bool Stg5CommLossUse { get; set; }
			public bool Stg5Disabled { get; set; }
			public byte Stg6EquipmentType { get; set; }
			public byte Stg6ID { get; set; }
			public bool Stg6CommLossUse { get; set; }
			public bool Stg6Disabled { get; set; }
		}

		/// <summary>
		/// These three subclasses add no members and differ from SystemStagesDataFragment only by
		/// type name.
		/// </summary>
		public class EmergencyHeatSystemStagesDataFragment : DetailedPerformanceHistoryData.SystemStagesDataFragment
		{
		}

		public class HeatSystemStagesDataFragment : DetailedPerformanceHistoryData.SystemStagesDataFragment
		{
		}

		public class CoolSystemStagesDataFragment : DetailedPerformanceHistoryData.SystemStagesDataFragment
		{
		}

		/// <summary>
		/// A demand record with six numbered stages, each holding an equipment type, an ID and an
		/// on/off value as shorts, plus mode flags and four int Force values; every member is
		/// virtual. It names its members Stage1 to Stage6 and uses short, while
		/// SystemStagesDataFragment uses Stg1 to Stg6 and byte. Moving values between the two
		/// therefore means copying member by member with a conversion.
		/// </summary>
		public class HeatCoolDemandFragment : DetailedPerformanceHistoryData
		{
			public virtual short DemandStage { get; set; }
			public virtual short Demand { get; set; }
			public virtual bool FanDelay { get; set; }
			public virtual bool FailSafeEnabled { get; set; }
			public virtual short Mode { get; set; }
			public virtual bool Economizer { get; set; }
			public virtual bool MultiDemand { get; set; }
			public virtual bool FanRequest { get; set; }
			/// <summary>
			/// OnOff and each StageNOnOff are shorts, not bools, so they can hold values other than
			/// 0 and 1.
			/// </summary>
			public virtual short OnOff { get; set; }
			public virtual short Stage1EquipmentType { get; set; }
			public virtual short Stage1Id { get; set; }
			public virtual short Stage1OnOff { get; set; }
			public virtual short Stage2EquipmentType { get; set; }
			public virtual short Stage2Id { get; set; }
			public virtual short Stage2OnOff { get; set; }
			public virtual short Stage3EquipmentType { get; set; }
			public virtual short Stage3Id { get; set; }
			public virtual short Stage3OnOff { get; set; }
			public virtual short Stage4EquipmentType { get; set; }
			public virtual short Stage4Id { get; set; }
			public virtual short Stage4OnOff { get; set; }
			public virtual short Stage5EquipmentType { get; set; }
			public virtual short Stage5Id { get; set; }
			public virtual short Stage5OnOff { get; set; }
			public virtual short Stage6EquipmentType { get; set; }
			public virtual short Stage6Id { get; set; }
			public virtual short Stage6OnOff { get; set; }
			public virtual int Force7 { get; set; }
			public virtual int Force8 { get; set; }
			public virtual int Force9 { get; set; }
			public virtual int Force10 { get; set; }
		}

		/// <summary>
		/// A temperature-difference record: delta and discharge values, limit and threshold values,
		/// failure values and result codes. Most members are ints, with some bytes and flags.
		/// </summary>
		public class DeltaTemperatureFragment : DetailedPerformanceHistoryData
		{
			public virtual int DeltaT { get; set; }
			public virtual int DischargeT { get; set; }
			public virtual byte State { get; set; }
			public virtual bool TestBin { get; set; }
			public virtual bool MinMaxBin { get; set; }
			public virtual byte Td { get; set; }
			public virtual byte OffLimit { get; set; }
			public virtual int UnderLimit { get; set; }
			public virtual int OverLimit { get; set; }
			public virtual int StageComb { get; set; }
			public virtual int DtMax { get; set; }
			public virtual int DtMin { get; set; }
			/// <summary>
			/// The result codes are split: the cycle-start and excursion codes are bytes and can
			/// carry several values, while the other five are single flags.
			/// </summary>
			public virtual byte ResultCodeCycleStart { get; set; }
			public virtual byte ResultCodeExcursion { get; set; }
			public virtual bool ResultCodeMeetSpec { get; set; }
			public virtual bool ResultCodeCalibrated { get; set; }
			public virtual bool ResultCodeFailedCall { get; set; }
			public virtual bool ResultCodeClLimit { get; set; }
			public virtual bool ResultCodeHtLimit { get; set; }
			public virtual int FailDeltaT { get; set; }
			public virtual int FailDischargeT { get; set; }
			/// <summary>
			/// The Ht and Cl members come in Max and Min pairs for DeltaT and DischargeT, eight in
			/// all, followed by one threshold each.
			/// </summary>
			public virtual int HtMaxDeltaT { get; set; }
			public virtual int HtMinDeltaT { get; set; }
			public virtual int ClMaxDeltaT { get; set; }
			public virtual int ClMinDeltaT { get; set; }
			public virtual int HtMaxDischargeT { get; set; }
			public virtual int HtMinDischargeT { get; set; }
			public virtual int ClMaxDischargeT { get; set; }
			public virtual int ClMinDischargeT { get; set; }
			public virtual int HtThreshold { get; set; }
			public virtual int ClThreshold { get; set; }
			public virtual int ReturnT { get; set; }
			public virtual int DtOff { get; set; }
			public virtual int FailedCallDeltaT { get; set; }
			public virtual int FailedCallDschrgT { get; set; }
		}
		/// <summary>
		/// A setpoint with upper and lower limits as shorts, validity and capability flags, and an
		/// int Deadband.
		/// </summary>
		public class HumSetPointFragment : DetailedPerformanceHistoryData
		{
			public virtual short HumSP { get; set; }
			public virtual short UpperLimit { get; set; }
			public virtual short LowerLimit { get; set; }
			public virtual bool SPValid { get; set; }
			public virtual bool Changeable { get; set; }
			public virtual bool Configured { get; set; }
			public virtual bool Enableable { get; set; }
			/// <summary>
			/// Enabled is a short, unlike the bool flags beside it, so it can carry more than two
			/// values.
			/// </summary>
			public virtual short Enabled { get; set; }
			public virtual int Deadband { get; set; }
		}

		/// <summary>
		/// Mirrors HumSetPointFragment with DehumSP in place of HumSP, and it has no Deadband
		/// member.
		/// </summary>
		public class DehumSetPointFragment : DetailedPerformanceHistoryData
		{
			public virtual short DehumSP { get; set; }
			public virtual short UpperLimit { get; set; }
			public virtual short LowerLimit { get; set; }
			public virtual bool SPValid { get; set; }
			public virtual bool Changeable { get; set; }
			public virtual bool Configured { get; set; }
			public virtual bool Enableable { get; set; }
			public virtual short Enabled { get; set; }
		}

		/// <summary>
		/// Request flags for installer test and blower, plus an int speed.
		/// </summary>
		public class HumidifierRequestFragment : DetailedPerformanceHistoryData
		{
			public virtual bool InstallerTest { get; set; }
			public virtual bool BlowerRequest { get; set; }
			public virtual int HumSpeed { get; set; }
		}

		/// <summary>
		/// Request flags for installer test, reheat, blower, air-conditioner use, high humidity and
		/// speed validity, plus an int DehumSpeed.
		/// </summary>
		public class DehumidifierRequestFragment : DetailedPerformanceHistoryData
		{
			public virtual bool InstallerTest { get; set; }
			public virtual bool UseReheat { get; set; }
			public virtual bool BlowerRequest { get; set; }
			public virtual bool DehumSpeedValid { get; set; }
			public virtual bool UseAirCond { get; set; }
			public virtual bool TooHumid { get; set; }
			public virtual int DehumSpeed { get; set; }
		}
	}
}
