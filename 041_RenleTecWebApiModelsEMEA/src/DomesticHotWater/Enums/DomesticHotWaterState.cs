namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums
{
    /// <summary>
    /// Off is 0, so a default or missing value reads as Off.
    /// </summary>
    public enum DomesticHotWaterState
    {
        Off, On,

        // Members the facades and the app use by these names.
        ON = On
    }
}
