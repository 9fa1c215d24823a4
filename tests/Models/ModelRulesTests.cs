/*
 * Checks rules in the data-model utilities directly, with no app running: ordering zones and
 * cameras by a saved id list, quick-action flags, the embedded time-zone list, enum names that
 * share a value, and JSON round trips of contractor responses.
 */
using System.Collections.Generic;
using System.Linq;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Utilities;
using Xunit;

namespace Tests.Models
{
	public class ModelRulesTests
	{
		[Fact]
		public void ZonesFollowTheSavedOrderAndTheRestKeepTheirs()
		{
			var zones = new[] { "a", "b", "c", "d" }.Select(id => new ZoneItemModel { Id = id }).ToList();

			// Ids "c", "x", "a", "c" against zones a–d give c, a, b, d: the unknown "x" is
			// skipped, the repeated "c" is placed once, and the zones left over keep their
			// original order after the saved ones.
			var ordered = ZoneUtils.OrderListFromIndices(new List<string> { "c", "x", "a", "c" }, zones);

			Assert.Equal(new[] { "c", "a", "b", "d" }, ordered.Select(z => z.Id));
			// An empty saved list returns the very same list instance, not a copy.
			Assert.Same(zones, ZoneUtils.OrderListFromIndices(new List<string>(), zones));
		}

		[Fact]
		public void CamerasFollowTheSavedOrderOfTheirIds()
		{
			var cameras = new[] { 1, 2, 3 }.Select(id => new Camera { Id = id }).ToList();

			// Saved ids are strings matched against integer camera ids. "3" and "1" come first,
			// and camera 2 follows.
			var ordered = ZoneUtils.OrderSecuritySettingsListFromIndices(new List<string> { "3", "1" }, cameras);

			Assert.Equal(new[] { 3, 1, 2 }, ordered.Select(c => c.Id));
		}

		[Fact]
		public void OnlyAQuickActionOtherThanAutoIsActiveAndOnlyWithDevices()
		{
			var auto = new QuickActionModel { QuickAction = QuickActionType.Auto };
			// Auto is never active, and it counts as unchanged here even though the previous
			// action was HeatingOff.
			ZoneUtils.UpdateQuickActionInformation(auto, 2, QuickActionType.HeatingOff);
			Assert.False(auto.IsQuickActionActive);
			Assert.False(auto.HasQuickActionChanged);

			var off = new QuickActionModel { QuickAction = QuickActionType.HeatingOff };
			ZoneUtils.UpdateQuickActionInformation(off, 2, QuickActionType.Auto);
			Assert.True(off.IsQuickActionActive);
			Assert.True(off.HasQuickActionChanged);

			// With zero devices, even a non-Auto action is not active.
			ZoneUtils.UpdateQuickActionInformation(off, 0, QuickActionType.Auto);
			Assert.False(off.IsQuickActionActive);
		}

		[Fact]
		public void TimeZonesComeFromTheEmbeddedListWithTheDemoZones()
		{
			var zones = TimeZoneUtils.Instance.TimeZoneItemsList;

			Assert.Contains(zones, z => z.TimeZoneId == TimeZoneId.London.ToString() && z.OffsetMinutes == 0);
			Assert.Contains(zones, z => z.TimeZoneId == TimeZoneId.Rome.ToString() && z.OffsetMinutes == 60);
		}

		[Fact]
		public void NamesOfOneValueShareItsDisplayAndOutcome()
		{
			Assert.Equal("United Kingdom", Country.UnitedKingdom.GetEnumDisplay());
			// GB and UK are one enum value, so either name gives the same country.
			Assert.Equal(Country.GB, Country.UK);
			Assert.Equal(UserLanguage.English, "en-GB".GetUserLanguage());

			// Facades report failures as Failure, the app checks for Error.
			Assert.Equal(ResponseStatus.Error, ResponseStatus.Failure);
			Assert.NotEqual(ResponseStatus.Success, ResponseStatus.Error);
		}

		[Fact]
		public void AnInvitationCarriesItsContractorsDetails()
		{
			var invitation = Newtonsoft.Json.JsonConvert.DeserializeObject<RenleTec.WebApi.Models.Responses.ContractorInvitationResponse>(
				"{\"Token\":\"t1\",\"Contractor\":{\"ContractorName\":\"Ace Heating\",\"PhoneNumber\":\"0123\"}}");

			// Serializing the result again shows the nested contractor fields survived
			// deserialization.
			Assert.Contains("\"ContractorName\":\"Ace Heating\"", Newtonsoft.Json.JsonConvert.SerializeObject(invitation));
		}

		[Fact]
		public void ContractorMonitoringCarriesItsContactPreferences()
		{
			var monitoring = Newtonsoft.Json.JsonConvert.DeserializeObject<RenleTec.WebApi.Models.Responses.ContractorMonitoringResponse>(
				"{\"ContactPreferences\":[{\"ContactPriority\":1,\"ContactName\":\"Sam\",\"ContactValue\":\"0123\"}]}");

			Assert.Contains("\"ContactName\":\"Sam\"", Newtonsoft.Json.JsonConvert.SerializeObject(monitoring));
		}
	}
}
