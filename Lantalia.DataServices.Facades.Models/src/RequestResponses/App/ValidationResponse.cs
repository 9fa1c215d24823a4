/*
 * Carries only the error text of a validation result.
 */
using System;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class ValidationResponse
	{
        public ValidationResponse() { }

        public String ErrorText { get; set; }
    }
}
