/*
 * Supplies the OAuth settings for the authorisation API. Every property reads the shared external
 * configuration singleton on each access, so the values always reflect the current instance and
 * are not a copy taken at construction.
 */
using System;
using Jallavik.AuthorisationApi.OAuth;

namespace Lantalia.App.Core.Services.Config
{
    public class AuthorisationApiConfigService : IAuthorisationApiConfigService
    {
        public string AuthHost => ExternalConfigurations.SharedConfig.Instance.AuthHost;
        public string ApplicationId => ExternalConfigurations.SharedConfig.Instance.ApplicationId;
        public string AuthSecret => ExternalConfigurations.SharedConfig.Instance.AuthSecret;
        public string AuthScope => ExternalConfigurations.SharedConfig.Instance.AuthScope;
        public string AuthEndPoint => ExternalConfigurations.SharedConfig.Instance.AuthEndPoint;
    }
}
