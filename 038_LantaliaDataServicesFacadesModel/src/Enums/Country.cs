namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Members have no explicit numbers, so each value is its position, from GB at 0 to NZ at 50.
    /// Reordering or inserting members changes the number behind any stored or sent value. The
    /// first attribute argument is the display name.
    /// </summary>
    public enum Country
    {
        /// <summary>
        /// GB through MK follow the same order as CountryNames from UnitedKingdom on, so the same
        /// country is 2 higher there: GB at 0 is UnitedKingdom at 2, and MK at 42 is Macedonia at
        /// 44.
        /// </summary>
        [EnumDisplayCountry("United Kingdom", true, true, true)]
        GB,
        [EnumDisplayCountry("Netherlands", true, true, true)]
        NL,
        [EnumDisplayCountry("Germany", true, true, true)]
        DE,
        [EnumDisplayCountry("Czech Republic", true, true, true)]
        CZ,
        [EnumDisplayCountry("Ireland", true, true, true)]
        IE,
        [EnumDisplayCountry("Portugal", false, true, true)]
        PT,
        [EnumDisplayCountry("Spain", true, true, true)]
        ES,
        [EnumDisplayCountry("Austria", true, true, true)]
        AT,
        [EnumDisplayCountry("Belgium", true, true, true)]
        BE,
        [EnumDisplayCountry("Italy", true, true, true)]
        IT,
        [EnumDisplayCountry("France", true, true, true)]
        FR,
        [EnumDisplayCountry("Switzerland", true, true, true)]
        CH,
        [EnumDisplayCountry("Luxembourg", false, true, true)]
        LU,
        [EnumDisplayCountry("Liechtenstein", false, true, false)]
        LI,
        [EnumDisplayCountry("Iceland", false, true, false)]
        IS,
        [EnumDisplayCountry("Denmark", false, true, true)]
        DK,
        [EnumDisplayCountry("Norway", false, true, true)]
        NO,
        [EnumDisplayCountry("Sweden", false, true, true)]
        SE,
        [EnumDisplayCountry("Finland", false, true, true)]
        FI,
        [EnumDisplayCountry("Poland", true, true, true)]
        PL,
        [EnumDisplayCountry("Slovakia", true, true, true)]
        SK,
        [EnumDisplayCountry("Hungary", true, true, true)]
        HU,
        [EnumDisplayCountry("Turkey", true, true, true)]
        TR,
        [EnumDisplayCountry("Ukraine", false, true, true)]
        UA,
        [EnumDisplayCountry("Belarus", false, true, false)]
        BY,
        [EnumDisplayCountry("Russia", false, true, false)]
        RU,
        [EnumDisplayCountry("Uzbekistan", false, true, false)]
        UZ,
        [EnumDisplayCountry("Kazakhstan", false, true, false)]
        KZ,
        [EnumDisplayCountry("Bulgaria", false, true, true)]
        BG,
        [EnumDisplayCountry("Estonia", false, true, true)]
        EE,
        [EnumDisplayCountry("Latvia", true, true, true)]
        LV,
        [EnumDisplayCountry("Lithuania", true, true, true)]
        LT,
        [EnumDisplayCountry("Moldova", false, true, true)]
        MD,
        [EnumDisplayCountry("Romania", true, true, true)]
        RO,
        [EnumDisplayCountry("Greece", false, true, true)]
        GR,
        [EnumDisplayCountry("Serbia", false, true, true)]
        RS,
        [EnumDisplayCountry("Slovenia", false, true, true)]
        SI,
        [EnumDisplayCountry("Cyprus", false, true, true)]
        CY,
        [EnumDisplayCountry("Albania", false, true, true)]
        AL,
        [EnumDisplayCountry("Bosnia and Herzegovina", false, true, true)]
        BA,
        [EnumDisplayCountry("Croatia", false, true, true)]
        HR,
        [EnumDisplayCountry("Malta", false, true, true)]
        MT,
        [EnumDisplayCountry("Macedonia", false, true, true)]
        MK,
        /// <summary>
        /// BH through NZ have no CountryNames member, so a Country value from 43 up has no
        /// CountryNames counterpart.
        /// </summary>
        [EnumDisplayCountry("Bahrain", true, true, false)]
        BH,
        [EnumDisplayCountry("Saudi Arabia", true, true, false)]
        SA,
        [EnumDisplayCountry("Kuwait", true, true, false)]
        KW,
        [EnumDisplayCountry("Oman", true, true, false)]
        OM,
        [EnumDisplayCountry("Qatar", true, true, false)]
        QA,
        [EnumDisplayCountry("United Arab Emirates", true, true, false)]
        AE,
        [EnumDisplayCountry("Australia", true, true, false)]
        AU,
        [EnumDisplayCountry("New Zealand", true, true, false)]
        NZ
    }
}
