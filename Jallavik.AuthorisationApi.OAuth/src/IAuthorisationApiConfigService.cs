/*
 * Exposes five read-only string settings for authorisation: host, application id, secret, scope
 * and endpoint.
 */
using System;

namespace Jallavik.AuthorisationApi.OAuth
{
	public interface IAuthorisationApiConfigService
	{
		string AuthHost { get; }
		string ApplicationId { get; }
		string AuthSecret { get; }
		string AuthScope { get; }
		string AuthEndPoint { get; }
	}	
}
