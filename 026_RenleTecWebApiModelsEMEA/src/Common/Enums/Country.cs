namespace RenleTec.WebApi.Models.EMEA.Common.Enums
{
    /// <summary>
    /// Supported countries. The numbers are set explicitly and may be stored or sent as integers,
    /// so existing values must never be renumbered or reused. Add new countries only with new
    /// numbers, after 55.
    /// </summary>
    public enum Country
    {
        /// <summary>
        /// United States
        /// </summary>
        UnitedStates = 0,

        /// <summary>
        /// Canada
        /// </summary>
        Canada = 1,
        
        /// <summary>
        /// United Kingdom
        /// </summary>
        UnitedKingdom = 2,
        
        /// <summary>
        /// Netherlands
        /// </summary>
        Netherlands = 3,
        
        /// <summary>
        /// Germany
        /// </summary>
        Germany = 4,
        
        /// <summary>
        /// Czech Republic
        /// </summary>
        CzechRepublic = 5,
        
        /// <summary>
        /// Ireland
        /// </summary>
        Ireland = 6,
        
        /// <summary>
        /// Portugal
        /// </summary>
        Portugal = 7,
        
        /// <summary>
        /// Spain
        /// </summary>
        Spain = 8,
        
        /// <summary>
        /// Austria
        /// </summary>
        Austria = 9,
        
        /// <summary>
        /// Belgium
        /// </summary>
        Belgium = 10,
        
        /// <summary>
        /// Italy
        /// </summary>
        Italy = 11,
        
        /// <summary>
        /// France
        /// </summary>
        France = 12,
        
        /// <summary>
        /// Switzerland
        /// </summary>
        Switzerland = 13,
        
        /// <summary>
        /// Luxembourg
        /// </summary>
        Luxembourg = 14,
        
        /// <summary>
        /// Liechtenstein
        /// </summary>
        Liechtenstein = 15,
        
        /// <summary>
        /// Iceland
        /// </summary>
        Iceland = 16,
        
        /// <summary>
        /// Denmark
        /// </summary>
        Denmark = 17,
        
        /// <summary>
        /// Norway
        /// </summary>
        Norway = 18,
        
        /// <summary>
        /// Sweden
        /// </summary>
        Sweden = 19,
        
        /// <summary>
        /// Finland
        /// </summary>
        Finland = 20,
        
        /// <summary>
        /// Poland
        /// </summary>
        Poland = 21,
        
        /// <summary>
        /// Slovakia
        /// </summary>
        Slovakia = 22,
        
        /// <summary>
        /// Hungary
        /// </summary>
        Hungary = 23,
        
        /// <summary>
        /// Turkey
        /// </summary>
        Turkey = 24,
        
        /// <summary>
        /// Ukraine
        /// </summary>
        Ukraine = 25,
        
        /// <summary>
        /// Belarus
        /// </summary>
        Belarus = 26,
        
        /// <summary>
        /// Russia
        /// </summary>
        Russia = 27,
        
        /// <summary>
        /// Uzbekistan
        /// </summary>
        Uzbekistan = 28,
        
        /// <summary>
        /// Kazakhstan
        /// </summary>
        Kazakhstan = 29,
        
        /// <summary>
        /// Bulgaria
        /// </summary>
        Bulgaria = 30,
        
        /// <summary>
        /// Estonia
        /// </summary>
        Estonia = 31,
        
        /// <summary>
        /// Latvia
        /// </summary>
        Latvia = 32,
        
        /// <summary>
        /// Lithuania
        /// </summary>
        Lithuania = 33,
        
        /// <summary>
        /// Moldova
        /// </summary>
        Moldova = 34,
        
        /// <summary>
        /// Romania
        /// </summary>
        Romania = 35,
        
        /// <summary>
        /// Greece
        /// </summary>
        Greece = 36,
        
        /// <summary>
        /// Serbia
        /// </summary>
        Serbia = 37,
        
        /// <summary>
        /// Slovenia
        /// </summary>
        Slovenia = 38,
        
        /// <summary>
        /// Cyprus
        /// </summary>
        Cyprus = 39,
        
        /// <summary>
        /// Albania
        /// </summary>
        Albania = 40,
        
        /// <summary>
        /// Bosnia and Herzegovina
        /// </summary>
        BosniaAndHerzegovina = 41,
        
        /// <summary>
        /// Croatia
        /// </summary>
        Croatia = 42,
        
        /// <summary>
        /// Malta
        /// </summary>
        Malta = 43,
        
        /// <summary>
        /// Macedonia (FYROM)
        /// </summary>
        Macedonia = 44,
        
        /// <summary>
        /// United Arab Emirates
        /// </summary>
        UnitedArabEmirates = 45,
        
        /// <summary>
        /// Saudi Arabia
        /// </summary>
        SaudiArabia = 46,
        
        /// <summary>
        /// Qatar
        /// </summary>
        Qatar = 47,
        
        /// <summary>
        /// Kuwait
        /// </summary>
        Kuwait = 48,
        
        /// <summary>
        /// Bahrain
        /// </summary>
        Bahrain = 49,
        
        /// <summary>
        /// Oman
        /// </summary>
        Oman = 50,
        
        /// <summary>
        /// Jordan
        /// </summary>
        Jordan = 51,
        
        /// <summary>
        /// Lebanon
        /// </summary>
        Lebanon = 52,
        
        /// <summary>
        /// Egypt
        /// </summary>
        Egypt = 53,
        
        /// <summary>
        /// Australia
        /// </summary>
        Australia = 54,
        
        /// <summary>
        /// New Zealand
        /// </summary>
        NewZealand = 55,

        // Members the facades and the app use by these names.
        ChinaBeijing = 56,
        ChinaCAD = 57,
        ChinaGuangZhou = 58,
        ChinaHandan = 59,
        ChinaHarbin = 60,
        ChinaJinan = 61,
        ChinaPuyang = 62,
        ChinaShangHai = 63,
        ChinaShenYang = 64,
        ChinaShenZhen = 65,
        ChinaTaiyuan = 66,
        ChinaWeifang = 67,
        ChinaXiAn = 68,
        ChinaZhengzhou = 69,
        ChinaZibo = 70,
        Indonesia = 71,
        Thailand = 72
    }
}
