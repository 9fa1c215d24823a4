/*
 * Two salutations, each given its display text through EnumDisplay.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Values are implicit, so Mr is 0 and Mrs is 1.
    /// </summary>
    public enum Title
    {
        [EnumDisplay("Mr")]
        Mr,

        [EnumDisplay("Mrs")]
        Mrs
    }
}
