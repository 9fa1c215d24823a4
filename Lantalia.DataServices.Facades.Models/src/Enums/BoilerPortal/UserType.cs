/*
 * User roles numbered implicitly from zero, so Consumer is the default.
 */
namespace Lantalia.DataServices.Facades.Models.Enums.BoilerPortal
{
    public enum UserType {        
        Consumer,
        Contractor,
        Administrator
    }
}
