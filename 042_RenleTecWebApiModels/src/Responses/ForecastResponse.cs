/*
 * One day's forecast: a condition, low and high values each with its own units, and a text phrase.
 */
namespace RenleTec.WebApi.Models.Responses
{
	using System;

	public class ForecastResponse
	{
		public DateTime Date { get; set; }
		public WeatherCondition Condition { get; set; }

		public decimal Low { get; set; }
		public DisplayedUnits LowUnit { get; set; }
		public decimal High { get; set; }
		public DisplayedUnits HighUnit { get; set; }
		public string Phrase { get; set; }
	}
}
