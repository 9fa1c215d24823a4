/*
 * Three implicitly numbered values, 0 to 2. The type carries a role attribute, and PhasedOutValue
 * carries a version attribute.
 */
namespace RenleTec.WebApi.Models.EMEA.Testing.Enums
{
    [RequiredRolesEMEA("EMEAVersioningTesting")]
    public enum TestingEnum
    {
        UnrestrictedValue,

        NewValue,

        [MaximalSupportedVersion("1.10.0")]
        PhasedOutValue
    }
}
