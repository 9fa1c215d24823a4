/*
 * Wraps the contractor boiler-diagnostics endpoints under
 * emea/api/v1/contractor/{contractorId}/boilerDiagnostics. Each operation comes in two forms: a
 * callback form that hands the request to _helper.ExecuteAsync and reports through success or ex,
 * and a Task form that awaits _helper.ExecuteTaskAsync and returns the response. Every method
 * builds a fresh request from the shared factory, sets the same date pattern, and attaches a
 * bearer Authorization header plus an applicationId header read from the shared config. Only the
 * PUT calls add a body. No state is kept between calls beyond the two injected collaborators, so
 * the methods can be called in any order.
 */
namespace Lantalia.ApiWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using RestSharp.Shim;

	using RenleTec.WebApi.Models.Responses;
	using RenleTec.WebApi.Models.Requests;
	using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;
	using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses;
	using RenleTec.WebApi.Models.EMEA.Location;
	using RenleTec.WebApi.Models.EMEA.Location.Requests;
	using RenleTec.WebApi.Models.EMEA.Location.Responses;

	public class ContractorBoilerDiagnosticsApi : IContractorBoilerDiagnosticsApi
	{
		/// <summary>
		/// Holds the factory that creates every request; the paths given to it are relative and
		/// begin with emea/api/v1.
		/// </summary>
		private RestSharpSingletonBase _restSharpSingletonBase;
		/// <summary>
		/// Runs the built requests: the void methods use ExecuteAsync with callbacks, and the Task
		/// methods use ExecuteTaskAsync.
		/// </summary>
		private readonly Helper _helper;

		/// <summary>
		/// Both dependencies are stored as given, with no null check, so a null one only fails when
		/// a method first uses it.
		/// </summary>
		public ContractorBoilerDiagnosticsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
		{
			this._restSharpSingletonBase = restSharpSingletonBase;
			this._helper = helper;
		}

		/// <summary>
		/// Fetches diagnostics for one gateway of one contractor. contractorId goes into the path
		/// and gatewayId into the query, so "c1" and "g9" give
		/// emea/api/v1/contractor/c1/boilerDiagnostics?gatewayId=g9. The method returns nothing, so
		/// the outcome reaches the caller only through success or ex.
		/// </summary>
		public void GetBoilerDiagnostics(string accessToken, string contractorId, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics?gatewayId=" + gatewayId, Method.GET);

			// This pattern includes seconds and a zone-offset part, unlike the minute-only pattern
			// the Na wrappers use; keep it the same across this class so every request formats
			// dates alike.
			request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			// The token is prefixed with "bearer " and a space, so a token that already contains
			// the scheme would end up with it twice.
			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			// Read from the shared config at call time rather than cached in this class.
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

			_helper.ExecuteAsync(request, success, ex);
		}

		/// <summary>
		/// Sends the same request as GetBoilerDiagnostics, and the awaited response from
		/// ExecuteTaskAsync is returned without any inspection here. Change the two methods
		/// together so they stay in step.
		/// </summary>
		public async Task<IRestResponse> GetBoilerDiagnosticsAsync(string accessToken, string contractorId, string gatewayId)
		{
			var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics?gatewayId=" + gatewayId, Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

			return await _helper.ExecuteTaskAsync(request);
		}

		/// <summary>
		/// Reads the collection configuration for a gateway; the path adds
		/// /configuration/collection after boilerDiagnostics and keeps gatewayId in the query.
		/// </summary>
		public void GetCollection(string accessToken, string contractorId, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId, Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

			_helper.ExecuteAsync(request, success, ex);
		}

		/// <summary>
		/// Task form of GetCollection, with the identical path, headers and date pattern.
		/// </summary>
		public async Task<IRestResponse> GetCollectionAsync(string accessToken, string contractorId, string gatewayId)
		{
			var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId, Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

			return await _helper.ExecuteTaskAsync(request);
		}

		/// <summary>
		/// Replaces the collection configuration for a gateway with a PUT whose body is the request
		/// object the caller passed.
		/// </summary>
		public void PutCollection(string accessToken, string contractorId, string gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var r = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			r.AddParameter("request", Convert.ToString(request));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
			// The caller's object becomes the PUT body; how it is serialized is left to the
			// request the factory created.
			r.AddBody(request);

			_helper.ExecuteAsync(r, success, ex);
		}

		public async Task<IRestResponse> PutCollectionAsync(string accessToken, string contractorId, string gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request)
		{
			var r = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
			r.AddBody(request);

			return await _helper.ExecuteTaskAsync(r);
		}

		/// <summary>
		/// Unlike the collection calls, this targets /configuration and selects a boiler through
		/// the boilerId query value instead of a gateway, so "b2" gives
		/// .../boilerDiagnostics/configuration?boilerId=b2.
		/// </summary>
		public void PutConfiguration(string accessToken, string contractorId, string boilerId, ChangeBoilerDiagnosticsConfigurationRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var r = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/configuration?boilerId=" + boilerId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			r.AddParameter("request", Convert.ToString(request));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
			r.AddBody(request);

			_helper.ExecuteAsync(r, success, ex);
		}

		/// <summary>
		/// Task form of PutConfiguration, with the same path, boilerId query and body.
		/// </summary>
		public async Task<IRestResponse> PutConfigurationAsync(string accessToken, string contractorId, string boilerId, ChangeBoilerDiagnosticsConfigurationRequest request)
		{
			var r = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/configuration?boilerId=" + boilerId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
			r.AddBody(request);

			return await _helper.ExecuteTaskAsync(r);
		}

		/// <summary>
		/// Sends a diagnostics query for one boiler as a PUT to /query, with the query object as
		/// the body. For example, boilerId "b2" gives .../boilerDiagnostics/query?boilerId=b2.
		/// </summary>
		public void PutQuery(string accessToken, string contractorId, string boilerId, BoilerDiagnosticsQueryRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var r = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/query?boilerId=" + boilerId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			r.AddParameter("request", Convert.ToString(request));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
			r.AddBody(request);

			_helper.ExecuteAsync(r, success, ex);
		}

		/// <summary>
		/// Task form of PutQuery; the awaited response is handed back exactly as the helper returns
		/// it.
		/// </summary>
		public async Task<IRestResponse> PutQueryAsync(string accessToken, string contractorId, string boilerId, BoilerDiagnosticsQueryRequest request)
		{
			var r = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/" + contractorId + "/boilerDiagnostics/query?boilerId=" + boilerId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
			r.AddBody(request);

			return await _helper.ExecuteTaskAsync(r);
		}
	}
}
