/*
 * Mask choices for the HUD; None is 1, so Clear is 2, Black 3.
 */
namespace AndroidHUD
{
    public enum MaskType
    {
        None=1,
        Clear,
        Black
    }
}
