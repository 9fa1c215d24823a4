namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    /// <summary>
    /// A user account in a contractor's list; no caller reads its fields.
    /// </summary>
    public class UserAccountContractorResponse
    {
    }
}
