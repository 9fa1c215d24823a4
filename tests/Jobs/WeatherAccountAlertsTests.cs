using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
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
            var (session, _) = Demo("tap WEATHER");

            var forecast = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).WeatherTab;
            // The tab reads today's weather and the five days on a worker thread of its own.
            Until(session, () => forecast.HasWeather && forecast.CurrentTempTitle != null);
            Assert.Equal("GLASGOW", forecast.LocationName);
            Assert.Equal("18°", forecast.CurrentTemperature);
            Assert.Equal(new[] { "14°", "15°", "16°", "17°", "18°" }, forecast.FutureForecast.Select(d => d.HighTemperature));
            Assert.Equal(new[] { "10°", "11°", "12°", "13°", "14°" }, forecast.FutureForecast.Select(d => d.LowTemperature));
            Assert.Equal(new[] { true, true, true, true, false }, forecast.FutureForecast.Select(d => d.HasRightBorder));
        }

        /// <summary>
        /// Signed in to an account whose city the weather service does not know, the weather tab
        /// shows its error.
        /// </summary>
        [Fact]
        public void TheWeatherTabShowsAnErrorWhenTheCityHasNoWeather()
        {
            using (new CloudServices(seed => seed["openWeatherMap"]["cities"] = new JsonArray()))
            {
                var (session, _) = SignIn("tap WEATHER");

                var forecast = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).WeatherTab;
                Until(session, () => forecast.HasError);
                Assert.False(forecast.HasWeather);
            }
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
            Assert.Contains("oops, it looks like your password contains an invalid character", output.ToString());
            var address = Assert.IsType<AccountSettingsAddressViewModel>(session.Screen);
            Assert.Equal(("Anna", "Leeds"), (address.FirstName, address.City));
            Assert.Equal(Lantalia.DataServices.Facades.Models.Enums.UserLanguage.German, address.Language);
            Assert.Equal(("United Kingdom", "German"), (address.CountriesList[address.Country.ToString()], address.LanguagesList[address.Language.ToString()]));
        }

        /// <summary>
        /// A prompt's OK runs its follow-up: the login screen's forgotten-password and
        /// create-account prompts open their links, and discarding an edited schedule closes it.
        /// </summary>
        [Fact]
        public void APromptsOkOpensItsLinkOrDiscardsTheEditedSchedule()
        {
            var (session, output) = Start("tap OpenPasswordResetUrl", "tap OK", "tap CreateAccount", "tap OK",
                "tap UseDemoData", "back", "tap ComfortSingleZoneTab.ShowScheduleDetail", "set CurrentDay 1",
                "tap AddButtonClicked", "set SetUntilTime 06:30", "tap SaveClicked", "tap CloseView", "tap OK");

            var config = ExternalConfigurations.SharedConfig.Instance;
            Assert.Contains("dialog: Open link in browser? Requested URL would be loaded in the browser. [OK] [Cancel]", output.ToString());
            Assert.Contains("intent: android.intent.action.VIEW " + config.ForgottenPasswordLink, output.ToString());
            Assert.Contains("intent: android.intent.action.VIEW " + config.CreateAccountLink, output.ToString());
            Assert.Contains("dialog: Leaving unsaved Any unsaved changes will be lost. Are you sure you would like to cancel? [OK] [Cancel]", output.ToString());
            Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
        }
    }
}
