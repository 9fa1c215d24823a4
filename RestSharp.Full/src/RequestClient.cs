/*
 * Adapts RestSharp's RestClient to the shim IRequestClient interface, with one base URL per
 * instance. Each request must be this assembly's RestRequest, which SafeCast unwraps to the
 * RestSharp request it holds. SafeCastIRestResponse copies each response into a shim RestResponse.
 * The three callback-style ExecuteAsync overloads differ only in what they hand to the success and
 * error callbacks. Each public overload calls a private twin that allows one retry when starting
 * the call throws with the message "Error: NameResolutionFailure". ExecuteTaskAsync offers the
 * same single retry for awaitable use.
 */
using System;
using System.Linq;
using RestSharp.Shim;
using System.Threading.Tasks;
using System.Diagnostics;

namespace RestSharp.Full
{
    internal class RequestClient : IRequestClient
    {
        /// <summary>
        /// RestSharp client created once with the base URL; every request sent through this
        /// instance uses that same client.
        /// </summary>
        private RestClient _underlying;

        public RequestClient(string baseUrl)
        {
            _underlying = new RestClient(baseUrl);
        }

        public void ExecuteAsync(RestSharp.Shim.IRestRequest restRequest, Action<DataResponse<RestSharp.Shim.IRestResponse>> action, Action<DataResponse<Exception>> ex)
        {
            ExecuteAsync(restRequest, action, ex, true);
        }

        /// <summary>
        /// Passing false on the recursive call caps a request at two attempts. The first throw with
        /// the name-resolution message sends the request again, and a second such throw goes to ex.
        /// </summary>
        private void ExecuteAsync(RestSharp.Shim.IRestRequest restRequest, Action<DataResponse<RestSharp.Shim.IRestResponse>> action, Action<DataResponse<Exception>> ex, bool retryNameResolutionFailure = true)
        {
            // Called outside the try, so a request of the wrong type throws to the caller instead
            // of reaching ex.
            var request = SafeCast(restRequest);

            try
            {
                // Only exceptions thrown synchronously while starting the call reach the catch;
                // failures that RestSharp reports arrive in the callback through
                // response.ErrorException.
                _underlying.ExecuteAsync(request.Underlying, (response) =>
                {
                    if (response.ErrorException == null)
                    {
                        var result = SafeCastIRestResponse(response);
                        // Success here means only that ErrorException is null; the status code is
                        // passed along unchecked, so callers must inspect it themselves.
                        action(new DataResponse<RestSharp.Shim.IRestResponse>(result, (int)response.StatusCode, response.StatusDescription));
                    }
                    else
                    {
                        ex(new DataResponse<Exception>(response.ErrorException, (int)response.StatusCode, response.StatusDescription));
                    }
                });
            }
            catch (Exception e)
            {
                if (retryNameResolutionFailure && e.Message == "Error: NameResolutionFailure")
                {
                    Debug.WriteLine("ExecuteAsync NameResolutionFailure, retrying call.");
                    ExecuteAsync(restRequest, action, ex, false);
                }
                else
                {
                    // An exception thrown while starting the call carries no HTTP status, so it is
                    // reported with 500 and the exception message as the description.
                    ex(new DataResponse<Exception>(e, 500, e.Message));
                }
            }
        }

        /// <summary>
        /// Same flow as the first overload, but the success callback gets only the status code and
        /// description, with no response body.
        /// </summary>
        public void ExecuteAsync(RestSharp.Shim.IRestRequest restRequest, Action<DataResponseBase> action, Action<DataResponse<Exception>> ex)
        {
            ExecuteAsync(restRequest, action, ex, true);
        }

        private void ExecuteAsync(RestSharp.Shim.IRestRequest restRequest, Action<DataResponseBase> action, Action<DataResponse<Exception>> ex, bool retryNameResolutionFailure = true)
        {
            var request = SafeCast(restRequest);

            try
            {
                _underlying.ExecuteAsync(request.Underlying, (response) =>
                {
                    if(response.ErrorException == null)
                    {
                        action(new DataResponseBase((int)response.StatusCode, response.StatusDescription));
                    }
                    else
                    {
                        ex(new DataResponse<Exception>(response.ErrorException, (int)response.StatusCode, response.StatusDescription));
                    }
                });
            }
            catch (Exception e)
            {
                if (retryNameResolutionFailure && e.Message == "Error: NameResolutionFailure")
                {
                    Debug.WriteLine("ExecuteAsync NameResolutionFailure, retrying call.");
                    ExecuteAsync(restRequest, action, ex, false);
                }
                else
                {
                    ex(new DataResponse<Exception>(e, 500, e.Message));
                }
            }
        }

        /// <summary>
        /// Variant without status wrappers: the callbacks receive the converted response or the
        /// bare exception.
        /// </summary>
        public void ExecuteAsync(RestSharp.Shim.IRestRequest restRequest, Action<RestSharp.Shim.IRestResponse> action, Action<Exception> ex)
        {
            ExecuteAsync(restRequest, action, ex, true);
        }

        private void ExecuteAsync(RestSharp.Shim.IRestRequest restRequest, Action<RestSharp.Shim.IRestResponse> action, Action<Exception> ex, bool retryNameResolutionFailure = true)
        {
            var request = SafeCast(restRequest);

            try
            {
                _underlying.ExecuteAsync(request.Underlying, (response) =>
                {
                    if (response.ErrorException == null)
                    {
                        var result = SafeCastIRestResponse(response);
                        action(result);
                    }
                    else
                    {
                        ex(response.ErrorException);
                    }
                });
            }
            catch (Exception e)
            {
                if (retryNameResolutionFailure && e.Message == "Error: NameResolutionFailure")
                {
                    Debug.WriteLine("ExecuteAsync NameResolutionFailure, retrying call.");
                    ExecuteAsync(restRequest, action, ex, false);
                }
                else
                {
                    ex(e);
                }
            }
        }

        /// <summary>
        /// Awaitable variant with the same single name-resolution retry; any other exception is
        /// rethrown to the awaiting caller.
        /// </summary>
        public async Task<RestSharp.Shim.IRestResponse> ExecuteTaskAsync(RestSharp.Shim.IRestRequest restRequest)
        {
            // Set by the catch so the retry runs after the try block. The second attempt sits
            // outside any try, so its exception propagates to the caller.
            bool retryNameResolutionFailure = false;
            var request = SafeCast(restRequest);
            IRestResponse response = null;
            try
            {
                Debug.WriteLine("NetworkCall -- Request from: {0}, Started at: {1}, Parameters: {2}", request.Underlying.Resource, DateTime.UtcNow.ToString("O"), string.Join(",", request.Underlying.Parameters.Select(x => "\nName: " + x.Name + " - Value: " + x.Value)));
                response = await _underlying.ExecuteTaskAsync(request.Underlying);
                Debug.WriteLine("NetworkCall -- Request from: {0}, Ended at: {1}, Content: \n{2}", request.Underlying.Resource, DateTime.UtcNow.ToString("O"), response.Content);
            }
            catch (Exception e)
            {
                if (e.Message == "Error: NameResolutionFailure")
                {
                    retryNameResolutionFailure = true;
                }
                else
                {
                    throw;
                }
            }
            if (retryNameResolutionFailure)
            {
                Debug.WriteLine("ExecuteTaskAsync NameResolutionFailure, retrying call.");
                // The retried response is not traced by the end-of-call Debug line.
                response = await _underlying.ExecuteTaskAsync(request.Underlying);
            }
            var result = SafeCastIRestResponse(response);
            return result;
        }

        /// <summary>
        /// Copies RestSharp's response fields into a new shim RestResponse and casts the
        /// HttpStatusCode enum to its number, so HttpStatusCode.OK gives 200; callers never receive
        /// the library's own response object.
        /// </summary>
        private RestSharp.Shim.IRestResponse SafeCastIRestResponse(RestSharp.IRestResponse restResponse)
        {
            var result = new RestSharp.Shim.RestResponse
            {
                StatusCode = (int)restResponse.StatusCode,
                Content = restResponse.Content,
                ContentEncoding = restResponse.ContentEncoding,
                ContentLength = restResponse.ContentLength,
                ContentType = restResponse.ContentType,
                ErrorException = restResponse.ErrorException,
                ErrorMessage = restResponse.ErrorMessage,
                RawBytes = restResponse.RawBytes,
                ResponseUri = restResponse.ResponseUri,
                Server = restResponse.Server,
                StatusDescription = restResponse.StatusDescription
            };

            if (result == null) { throw new Exception("SafeCastIRestResponse cannot cast rest response"); }

            return result;
        }

        /// <summary>
        /// Accepts only the RestRequest defined in this assembly, as made by RequestFactory. Any
        /// other IRestRequest implementation, or null, makes the as cast yield null and throws.
        /// </summary>
        private RestRequest SafeCast(RestSharp.Shim.IRestRequest restRequest)
        {
            var request = restRequest as RestRequest;
            if (request == null) { throw new Exception("SafeCast cannot cast rest request"); }
            return request;
        }
    }
}
