/*
 * Lists the countries a location can be set in, as 45 members valued 0 to 44 in declaration order.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum CountryNames
    {
        /// <summary>
        /// UnitedStates is 0 and each later member adds one, so adding a country anywhere but the
        /// end renumbers those after it.
        /// </summary>
        UnitedStates,
        Canada,
        UnitedKingdom,
        Netherlands,
        Germany,
        CzechRepublic,
        Ireland,
        Portugal,
        Spain,
        Austria,
        Belgium,
        Italy,
        France,
        Switzerland,
        Luxembourg,
        Liechtenstein,
        Iceland,
        Denmark,
        Norway,
        Sweden,
        Finland,
        Poland,
        Slovakia,
        Hungary,
        Turkey,
        Ukraine,
        Belarus,
        Russia,
        Uzbekistan,
        Kazakhstan,
        Bulgaria,
        Estonia,
        Latvia,
        Lithuania,
        Moldova,
        Romania,
        Greece,
        Serbia,
        Slovenia,
        Cyprus,
        Albania,
        BosniaAndHerzegovina,
        Croatia,
        Malta,
        /// <summary>
        /// Macedonia is 44, the highest value; new countries go after it so existing members keep
        /// their numbers.
        /// </summary>
        Macedonia
    }
}
