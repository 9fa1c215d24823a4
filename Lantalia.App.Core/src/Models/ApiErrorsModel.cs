/*
 * Holds a list of API errors. Each error carries a code, a message, a session id and a
 * description, all plain strings. Errors stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Lantalia.App.Core.Models
{
	public class ApiErrorsModel
	{
		public ApiErrorsModel()
		{
		}

		public IEnumerable<ApiError> Errors { get; set; }
	}

	public class ApiError
	{
		public ApiError()
		{
		}

		public string Code { get; set; }

		public string Message { get; set; }

		public string SessionId {get;set;}

		public string ErrorDescription {get;set;}
	}
}
