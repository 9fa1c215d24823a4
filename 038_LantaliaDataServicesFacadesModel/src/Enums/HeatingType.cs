namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum HeatingSystemType
    {
        Unknown = 0,
        Evo = 1,
        Coll = 2,
        Round = 3,
        Manhattan = 4,
        VisionPro = 5,
        FocusPro = 6
    }

    /// <summary>
    /// Period is 0, so an unset timing mode reads as Period.
    /// </summary>
    public enum HeatingSystemTimingMode
    {
        Period = 0,
        Duration =1
    }
}
