/*
 * Lets derived facades mark a response as failed with Error status and one error code, for generic
 * and non-generic responses alike.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
  public class FacadeBase
  {
    protected ResponseData<T> ReturnErrorResponseData<T>(ResponseData<T> responseData, ErrorCode errorCode)
    {
      responseData.Status = ResponseStatus.Error;
      // Replaces any earlier errors, leaving exactly this one code.
      responseData.ErrorResponse = new List<ErrorResponse>();
      responseData.ErrorResponse.Add(new ErrorResponse {Code = errorCode});
      return responseData;
    }

    protected ResponseBase ReturnErrorResponseData(ResponseBase responseData, ErrorCode errorCode)
    {
      responseData.Status = ResponseStatus.Error;
      responseData.ErrorResponse = new List<ErrorResponse>();
      responseData.ErrorResponse.Add(new ErrorResponse { Code = errorCode });
      // Returns the mutated argument itself, so callers can return it directly.
      return responseData;
    }
  }
}
