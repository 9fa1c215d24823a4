namespace RenleTec.WebApi.Models.EMEA.Common.Enums
{
    /// <summary>
    /// Values are positional from 0, so only append new languages at the end.
    /// </summary>
    public enum Language
    {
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
        isIS
    }
}
