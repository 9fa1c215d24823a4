namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    /// <summary>
    /// A contractor's public details; an invitation key names either its PortalId or ContractorId.
    /// </summary>
    public class ContractorResponse
    {
        public string ContractorId { get; set; }
        public string PortalId { get; set; }
        public string Name { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public string WebSite { get; set; }
    }
}
