/*
 * Returns an analytics result's evidence as raw image bytes plus the inherited token fields.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class AnalyticsResultEvidenceResponse : AuthorisationTokenBase
    {
        public byte[] Image { get; set; }
    }
}
