/*
 * Defines the kinds of heating system, numbered 0 to 50 with three extra names for existing
 * values, and the timing modes Period 0 and Duration 1.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Unknown is 0, so an unset HeatingSystemType reads as Unknown, not as None, which is 31.
    /// </summary>
    public enum HeatingSystemType
    {
        Unknown = 0,
        Evo = 1,
        Coll = 2,
        Round = 3,
        Manhattan = 4,
        VisionPro = 5,
        FocusPro = 6,

        // Members the facades and the app use by these names.
        BoilerEvohome = 7,
        CM91 = 8,
        CM921 = 9,
        COL = 10,
        CombiCondensingNew = 11,
        Conventional = 12,
        DUALFUELHR80 = 13,
        DUALFUELHR91 = 14,
        DUALFUELZC = 15,
        EvoHome = 16,
        EvoTouch = 17,
        EvohomeChillerZone = 18,
        EvohomeHotwaterAndZone = 19,
        EvohomeTouch = 20,
        FancoilUnit = 21,
        GenericThermostat = 22,
        HeatingRadiatorValves = 23,
        HeatingSystemA = 24,
        HeatingSystemB = 25,
        Hotwater = 26,
        JTouch = 27,
        LCC = 28,
        LantaliaThermostat = 29,
        LegacyBoilerController = 30,
        None = 31,
        NotPaired = 32,
        NotSet = 33,
        OEM = 34,
        RAC930 = 35,
        SingleBoilerinanOutbuilding = 36,
        SingleBoilerintheCellar = 37,
        SingleCentral = 38,
        SingleHeaterinthehome = 39,
        SingleZone = 40,
        Specifit = 41,
        StandardElec = 42,
        StandardGas = 43,
        StandardWiFi = 44,
        Zone = 45,
        cm921R16 = 46,
        cm92CUK01 = 47,
        lyricT6R = 48,
        RoomTemperatureSwitchPoints = 49,
        HotWaterSwitchPoints = 50,
        /// <summary>
        /// Evohome and evohome both equal EvoHome, 16, so parsing either name gives 16, and
        /// ToString on 16 may return any of the three names. Evo 1, BoilerEvohome 7 and
        /// EvohomeTouch 20 stay separate values.
        /// </summary>
        Evohome = EvoHome,
        evohome = EvoHome,
        /// <summary>
        /// round equals Round, 3, so a case-sensitive Enum.Parse accepts both spellings and gives
        /// the same value.
        /// </summary>
        round = Round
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
