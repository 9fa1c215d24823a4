/*
 * Bundles a user's info, friends and contractors into one response that inherits from
 * AuthorisationTokenBase; it only holds data.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    /// <summary>
    /// The user's details along with their friends list.
    /// </summary>
    public class AccountInformationResponse: AuthorisationTokenBase
    {
        public GetUserInfoResponse UserInfo { get; set; }
        /// <summary>
        /// Nothing here sets these sequences, so either may be null.
        /// </summary>
        public IEnumerable<Models.Friend> Friends { get; set; }
        public IEnumerable<Models.Contractor> Contractors { get; set; }
    }
}
