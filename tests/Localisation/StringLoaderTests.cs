using System.Threading.Tasks;
using Jallavik.Localisation;
using Jallavik.Weather.Demo;
using MvvmCross.Platform;
using Xunit;

namespace Tests.Localisation
{
	/// <summary>
	/// Tests that register in the static MvvmCross container run one at a time.
	/// </summary>
	[CollectionDefinition("Mvx", DisableParallelization = true)]
	public class MvxCollection
	{
	}

	public class StringLoaderTests
	{
		private const string Path = "Jallavik.Localisation.Resources";

		/// <summary>
		/// The language file overrides the base texts, a regional code uses its language's file, and a
		/// key missing from the language file falls back to the base text; an unknown key comes back
		/// as itself.
		/// </summary>
		[Fact]
		public void LanguageTextsOverrideTheBaseTexts()
		{
			var italian = new StringLoader("it-IT", Path);
			var english = new StringLoader("en", "Jallavik.Localisation.Resources");

			Assert.Equal("Salva", italian.GetString("localstrings", "GenericSave"));
			Assert.Equal("Save", english.GetString("localstrings", "GenericSave"));
			Assert.Equal("Apply", italian.GetString("localstrings", "ZoneScheduleDeleteScheduleApplyButton"));
			Assert.Equal("NoSuchKey", english.GetString("localstrings", "NoSuchKey"));
		}

		/// <summary>
		/// As at app start: the language files shipped decide which device languages are used, and
		/// any other falls back to English.
		/// </summary>
		[Theory]
		[InlineData("it-IT", "it")]
		[InlineData("de-DE", "en")]
		public void DeviceLanguageIsMatchedToAShippedLanguage(string deviceCode, string expected)
		{
			var languageService = new LanguageService();
			languageService.SetLanguageCode(deviceCode);
			languageService.SetLanguageCodes(new StringLoader(deviceCode, Path).GetSupportLanguageCodes());

			Assert.Equal(expected, languageService.GetValidLanguageCode());
		}
	}

	[Collection("Mvx")]
	public class LocalisedDemoTests
	{
		/// <summary>
		/// The demo weather reads its texts through the string loader registered in the container.
		/// </summary>
		[Fact]
		public async Task DemoForecastIsLocalised()
		{
			Mvx.RegisterSingleton<IStringLoader>(new StringLoader("en", "Jallavik.Localisation.Resources"));

			var forecast = await new WeatherForcastApi().GetForecastTodayAsync(null);

			Assert.Equal("Rain Percentage", forecast.Description);
		}
	}
}
