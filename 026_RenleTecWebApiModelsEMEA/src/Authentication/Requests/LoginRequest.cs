/*
 * Request body carrying login credentials; the class is tagged with RequiredRolesEMEA.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA.Authentication.Requests
{
	[RequiredRolesEMEA("EMEAV1")]
	public class LoginRequest
	{
		public LoginRequest() { }

		public String Username { get; set; }

		public String Password { get; set; }

	}
}
