/*
 * Internal list of login identifiers, each with an implicit value equal to its position, starting
 * at zero.
 */
namespace Lantalia.App.Core.ViewModels
{
	internal enum UserLogin
	{
		StageMatilda,
        ProdFrancine,
        ProdDelilah,
        Holly,
        SMJon,
        HWMat,
		HWMatStage,
		HWVenkat,
		HWVenkat2,
		HWVenkat3,
		HWRajesh1Prod,
		HWRajesh2Prod,
		HWDavidNicol,
		HWTomas,
		HWEuguene
    }
}
