namespace RenleTec.WebApi.Models.EMEA.Contractor.Requests
{
    public partial class CreateContractorRequest
    {
    }
}
