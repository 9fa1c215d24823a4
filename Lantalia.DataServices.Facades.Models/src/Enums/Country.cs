/*
 * Names each country by a number, and every member carries an EnumDisplayCountry attribute giving
 * the text shown for it. The two-letter members and the block from AD to Thailand take implicit
 * numbers in declaration order, 0 to 69. The long names at the end are aliases set equal to a
 * two-letter member, so they add no new numbers. Because several names can share one number, the
 * number is what identifies a country; GetUserInfoResponse carries it as CountryId. Which name or
 * attribute a lookup returns for that number depends on which field it finds.
 */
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
        /// <summary>
        /// Not every two-letter member has a long alias below: LI, IS, UA, BY, UZ, KZ, EE, LV, LT,
        /// MD, RS, CY, AL, BA, MT and MK can only be named by their code.
        /// </summary>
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
        /// <summary>
        /// Every member from BH to NZ passes true, true, false to the attribute, the same as LI,
        /// IS, BY, RU, UZ and KZ in the block above.
        /// </summary>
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
        /// <summary>
        /// NZ is 50, so AD below, having no explicit value, becomes 51 and Thailand 69; a member
        /// inserted anywhere above AD shifts that whole block by one as well.
        /// </summary>
        [EnumDisplayCountry("New Zealand", true, true, false)]
        NZ,

        // Members the facades and the app use by these names.
        [EnumDisplayCountry("Andorra", false, false)]
        AD,
        /// <summary>
        /// AD through Thailand pass two booleans to the attribute where every other member passes
        /// three, and no alias below points at any of them.
        /// </summary>
        [EnumDisplayCountry("Canada", false, false)]
        CA,
        [EnumDisplayCountry("China Beijing", false, false)]
        ChinaBeijing,
        [EnumDisplayCountry("China CAD", false, false)]
        ChinaCAD,
        [EnumDisplayCountry("China Guang Zhou", false, false)]
        ChinaGuangZhou,
        [EnumDisplayCountry("China Handan", false, false)]
        ChinaHandan,
        [EnumDisplayCountry("China Harbin", false, false)]
        ChinaHarbin,
        [EnumDisplayCountry("China Jinan", false, false)]
        ChinaJinan,
        [EnumDisplayCountry("China Puyang", false, false)]
        ChinaPuyang,
        [EnumDisplayCountry("China Shang Hai", false, false)]
        ChinaShangHai,
        [EnumDisplayCountry("China Shen Yang", false, false)]
        ChinaShenYang,
        [EnumDisplayCountry("China Shen Zhen", false, false)]
        ChinaShenZhen,
        [EnumDisplayCountry("China Taiyuan", false, false)]
        ChinaTaiyuan,
        [EnumDisplayCountry("China Weifang", false, false)]
        ChinaWeifang,
        [EnumDisplayCountry("China Xi An", false, false)]
        ChinaXiAn,
        [EnumDisplayCountry("China Zhengzhou", false, false)]
        ChinaZhengzhou,
        [EnumDisplayCountry("China Zibo", false, false)]
        ChinaZibo,
        [EnumDisplayCountry("Indonesia", false, false)]
        Indonesia,
        /// <summary>
        /// Thailand, at 69, holds the highest number; every member after it reuses a number already
        /// given.
        /// </summary>
        [EnumDisplayCountry("Thailand", false, false)]
        Thailand,
        /// <summary>
        /// Australia = AU makes Australia and AU the same value, 49, so they compare equal and a
        /// switch cannot have a case for each; for such a value Enum.ToString and Enum.GetName may
        /// return either name.
        /// </summary>
        [EnumDisplayCountry("Australia", true, true, false)]
        Australia = AU,
        /// <summary>
        /// Each alias repeats the attribute arguments of the member it equals, e.g. Austria and AT
        /// both pass Austria, true, true, true; code that reads the attribute from the field named
        /// for a value may land on either, so both copies must change together.
        /// </summary>
        [EnumDisplayCountry("Austria", true, true, true)]
        Austria = AT,
        [EnumDisplayCountry("Bahrain", true, true, false)]
        Bahrain = BH,
        [EnumDisplayCountry("Belgium", true, true, true)]
        Belgium = BE,
        [EnumDisplayCountry("Bulgaria", false, true, true)]
        Bulgaria = BG,
        /// <summary>
        /// Aliases are listed by long name, not by number: Croatia = HR is 40 while Bulgaria = BG
        /// just above is 28.
        /// </summary>
        [EnumDisplayCountry("Croatia", false, true, true)]
        Croatia = HR,
        [EnumDisplayCountry("Czech Republic", true, true, true)]
        CzechRepublic = CZ,
        [EnumDisplayCountry("Denmark", false, true, true)]
        Denmark = DK,
        [EnumDisplayCountry("Finland", false, true, true)]
        Finland = FI,
        [EnumDisplayCountry("France", true, true, true)]
        France = FR,
        [EnumDisplayCountry("Germany", true, true, true)]
        Germany = DE,
        [EnumDisplayCountry("Greece", false, true, true)]
        Greece = GR,
        [EnumDisplayCountry("Hungary", true, true, true)]
        Hungary = HU,
        [EnumDisplayCountry("Ireland", true, true, true)]
        Ireland = IE,
        [EnumDisplayCountry("Italy", true, true, true)]
        Italy = IT,
        [EnumDisplayCountry("Kuwait", true, true, false)]
        Kuwait = KW,
        [EnumDisplayCountry("Luxembourg", false, true, true)]
        Luxembourg = LU,
        [EnumDisplayCountry("Netherlands", true, true, true)]
        Netherlands = NL,
        [EnumDisplayCountry("New Zealand", true, true, false)]
        NewZealand = NZ,
        [EnumDisplayCountry("Norway", false, true, true)]
        Norway = NO,
        [EnumDisplayCountry("Oman", true, true, false)]
        Oman = OM,
        [EnumDisplayCountry("Poland", true, true, true)]
        Poland = PL,
        [EnumDisplayCountry("Portugal", false, true, true)]
        Portugal = PT,
        [EnumDisplayCountry("Qatar", true, true, false)]
        Qatar = QA,
        [EnumDisplayCountry("Romania", true, true, true)]
        Romania = RO,
        [EnumDisplayCountry("Russia", false, true, false)]
        Russia = RU,
        [EnumDisplayCountry("Saudi Arabia", true, true, false)]
        SaudiArabia = SA,
        [EnumDisplayCountry("Slovakia", true, true, true)]
        Slovakia = SK,
        [EnumDisplayCountry("Slovenia", false, true, true)]
        Slovenia = SI,
        [EnumDisplayCountry("Spain", true, true, true)]
        Spain = ES,
        [EnumDisplayCountry("Sweden", false, true, true)]
        Sweden = SE,
        [EnumDisplayCountry("Switzerland", true, true, true)]
        Switzerland = CH,
        [EnumDisplayCountry("Turkey", true, true, true)]
        Turkey = TR,
        /// <summary>
        /// UK, Uk and UnitedKingdom all equal GB, giving the value 0 four names; a case-sensitive
        /// Enum.Parse accepts UK and Uk as different spellings that yield the same 0.
        /// </summary>
        [EnumDisplayCountry("United Kingdom", true, true, true)]
        UK = GB,
        [EnumDisplayCountry("United Kingdom", true, true, true)]
        Uk = GB,
        [EnumDisplayCountry("United Arab Emirates", true, true, false)]
        UnitedArabEmirates = AE,
        /// <summary>
        /// A member appended after this line without an explicit number would take GB + 1, which is
        /// 1, and silently equal NL; each new member here needs its own explicit value.
        /// </summary>
        [EnumDisplayCountry("United Kingdom", true, true, true)]
        UnitedKingdom = GB
    }
}
