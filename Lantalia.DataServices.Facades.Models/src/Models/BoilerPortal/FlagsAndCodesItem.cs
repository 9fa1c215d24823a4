namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    /// <summary>
    /// A flag or code of the boiler shown on the installer portal; no caller reads its fields.
    /// </summary>
    public class FlagsAndCodesItem
    {
    }
}
