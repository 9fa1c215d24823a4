/*
 * An invitation with its ID, the invited contractor's details, its creation time, an optional
 * acceptance time, its state and its token.
 */
namespace RenleTec.WebApi.Models.Responses
{
using System;
using RenleTec.WebApi.Models;

	public class ContractorInvitationResponse
	{
		public int ContractorInvitationID { get; set; }
		public ContractorResponse Contractor { get; set; }
		public virtual DateTime Created { get; set; }
		public virtual DateTime? Accepted { get; set; }
		public virtual ContractorInvitationState State { get; set; }
		public virtual string Token { get; set; }
	}
}
