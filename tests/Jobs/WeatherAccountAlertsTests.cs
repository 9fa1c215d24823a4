using System;
using System.IO;
using System.Linq;
using Lantalia.App.Core.ViewModels;
using Lantalia.Host;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// The weather and account settings jobs in the app's demo mode, driven through the
    /// host as a user does.
    /// </summary>
    [Collection("Mvx")]
    public class WeatherAccountAlertsTests
    {
        /// <summary>
        /// The location's weather tab shows the forecast: today's weather and five days, each
        /// with its high above its low and no divider after the last.
        /// </summary>
        [Fact]
        public void TheWeatherTabShowsTodaysAndTheFiveDayForecast()
        {
            var (session, _) = Demo("tap WEATHER", "show");

            var forecast = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).WeatherTab;
            Assert.Equal("GLASGOW", forecast.LocationName);
            Assert.Equal("18°", forecast.CurrentTemperature);
            Assert.Equal(new[] { "14°", "15°", "16°", "17°", "18°" }, forecast.FutureForecast.Select(d => d.HighTemperature));
            Assert.Equal(new[] { "10°", "11°", "12°", "13°", "14°" }, forecast.FutureForecast.Select(d => d.LowTemperature));
            Assert.Equal(new[] { true, true, true, true, false }, forecast.FutureForecast.Select(d => d.HasRightBorder));
        }

        /// <summary>
        /// Account settings from the menu: an address without a first name is refused, a changed
        /// one is saved and read back; a weak new password is refused and a good one accepted.
        /// </summary>
        [Fact]
        public void TheAccountAddressAndPasswordAreChecked_AndSaved()
        {
            var (session, output) = Demo(
                "tap LeftMenuViewModel.ShowAccountSettings", "tap AccountAddressCommand",
                "set FirstName", "tap SaveData", "back",
                "set FirstName Anna", "set City Leeds", "set Language German", "tap SaveData",
                "tap AccountPasswordCommand", "set PasswordOld Demo1234", "set PasswordNew short", "set PasswordNewConfirm short",
                "tap UpdatePassword", "back", "set PasswordNew Secret123", "set PasswordNewConfirm Secret123", "tap UpdatePassword",
                "tap AccountAddressCommand", "show");

            Assert.Contains("Please enter a first name", output.ToString());
            Assert.Contains("AlertPasswordsFormatError", output.ToString());
            var address = Assert.IsType<AccountSettingsAddressViewModel>(session.Screen);
            Assert.Equal(("Anna", "Leeds"), (address.FirstName, address.City));
            Assert.Equal(Lantalia.DataServices.Facades.Models.Enums.UserLanguage.German, address.Language);
            Assert.Contains("UK", address.CountriesList.Keys);
        }
    }
}
