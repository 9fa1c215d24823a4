/*
 * Marks a class, struct, enum, field or property with one roles string. The constructor sets it,
 * and it is read-only outside the class. Each target allows only one.
 */
using System;

namespace RenleTec.WebApi.Models
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Struct, AllowMultiple = false)]
	public class RequiredRolesAttribute : Attribute
	{
		public RequiredRolesAttribute(string roles)
		{
			Roles = roles;
		}

		public string Roles { get; private set; }
	}
}
