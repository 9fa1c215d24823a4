/*
 * Lists language choices, numbered implicitly from 0 in declaration order.
 */
namespace RenleTec.WebApi.Models.EMEA.Common.Enums
{
    public enum Language
    {
		/// <summary>
		/// enGB is 0, and so the default value; isIS is 15, Czech 16, and _NotSpecified ends the
		/// list at 45.
		/// </summary>
		enGB,
		enUS,
		nlNL,
		esES,
		itIT,
		deDE,
		frFR,
		frCA,
		trTR,
		plPL,
		huHU,
		skSK,
		csCZ,
		roRO,
		ptPT,
        isIS,

		// Members the facades and the app use by these names.
		Czech,
		DE_DE,
		Danish,
		Default,
		Dutch,
		DutchNetherlands,
		EN,
		EN_SA,
		ES_ES,
		EnGb,
		English,
		FR,
		FR_FR,
		Finnish,
		French,
		German,
		Hungarian,
		IT_IT,
		Italian,
		Norwegian,
		PT_PT,
		Polish,
		Romanian,
		Russian,
		SimplifiedChinese,
		Slovak,
		Spanish,
		Swedish,
		Turkish,
		_NotSpecified
    }
}
