using System.Globalization;
using Lantalia.App.Droid.Converters;
using Tests.Core;
using Xunit;

namespace Tests.Droid
{
    [Collection("Mvx")]
    public class ConverterTests
    {
        /// <summary>
        /// The comfort settings show alert delays that are kept in minutes: whole hours read as
        /// hours (60 as one hour), quarter hours as minutes.
        /// </summary>
        [Fact]
        public void AlertDelayInMinutesReadsAsHoursOrMinutes()
        {
            CoreSetup.Start();
            var converter = new AlertMinuteDurationUpperValueConverter();
            string Read(int minutes) => (string)converter.Convert(minutes, typeof(string), null, CultureInfo.InvariantCulture);

            Assert.EndsWith(" 2HR", Read(120));
            Assert.EndsWith(" 1H", Read(60));
            Assert.EndsWith(" 30MIN", Read(30));
        }
    }
}
