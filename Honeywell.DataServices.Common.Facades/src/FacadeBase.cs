using Honeywell.DataServices.Common.Facades.Models;
using System;
using System.Collections.Generic;
using System.Net;

namespace Honeywell.DataServices.Common.Facades
{
    /// <summary>
    /// Facade Base - provides base methods common to facades
    /// </summary>
    public class FacadeBase
    {
        /// <summary>
        /// Swaps in Timeout only when ex is directly a WebException with Timeout status; a
        /// timeout wrapped as an inner exception keeps the given code.
        /// </summary>
        private static ErrorCode CheckForWebException(ErrorCode errorCode, Exception ex)
        {
            if (ex != null)
            {
                var webException = ex as WebException;
                // A null ex or a non-web exception leaves the caller's code unchanged.
                if (webException != null)
                {
                    if (webException.Status == WebExceptionStatus.Timeout)
                    {
                        errorCode = ErrorCode.Timeout;
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Returns the same instance it mutates.
        /// </summary>
        protected ResponseData<T> ReturnErrorResponseData<T>(ResponseData<T> responseData, ErrorCode errorCode, Exception ex = null)
        {
            // Replaces any existing error list with a single entry, so earlier errors on this
            // response are dropped.
            responseData.Status = ResponseStatus.Failure;
            responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse(){Code = CheckForWebException(errorCode, ex)}};
            return responseData;
        }
        protected ResponseBase ReturnErrorResponseData(ResponseBase responseData, ErrorCode errorCode, Exception ex = null)
        {
            responseData.Status = ResponseStatus.Failure;
            responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = CheckForWebException(errorCode, ex) } };
            return responseData;
        }
    }
}
