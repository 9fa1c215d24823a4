/*
 * Three kinds of account, numbered explicitly from 0 to 2.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum UserType
    {
        Consumer = 0,

        Contractor = 1,

        Administrator = 2
    }
}
