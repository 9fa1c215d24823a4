/*
 * Four enums; with no explicit values each member is numbered from zero in order, so None, Created
 * and C are what unset fields of these types hold.
 */
namespace RenleTec.WebApi.Models
{
    public enum AccessLevel
    {
        None,
        Full,
        Partial
    }

    public enum ContactType
    {
        None,
        Phone,
        Email,
        Text
    }

    public enum ContractorInvitationState
    {
        Created,
        Accepted,
        Expired
    }

    public enum DisplayedUnit
    {
        C,
        F
    }
}
