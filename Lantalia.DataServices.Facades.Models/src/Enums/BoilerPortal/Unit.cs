/*
 * Measurement units with their display symbols attached through EnumDisplay; None is value zero
 * and so the default for an unset unit.
 */
namespace Lantalia.DataServices.Facades.Models.Enums.BoilerPortal
{
    public enum Unit
    {
        [EnumDisplay("")]
        None,
        [EnumDisplay("%")]
        Percentage,
        [EnumDisplay("bar")]
        BarometricPressure,
        [EnumDisplay("°C")]
        DegreesCelcius,
        [EnumDisplay("hours")]
        TimeHours,
        [EnumDisplay("l/min")]
        LitresPerMinute
    }
}
