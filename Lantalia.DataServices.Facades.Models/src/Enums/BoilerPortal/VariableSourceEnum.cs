/*
 * Sources a variable reading can come from; Zone is zero and the default.
 */
namespace Lantalia.DataServices.Facades.Models.Enums.BoilerPortal
{
    public enum VariableSourceEnum {
        Zone,
        OpenTherm,
        External,
    }
}
