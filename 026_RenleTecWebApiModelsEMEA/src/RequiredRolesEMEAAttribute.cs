using System;

namespace RenleTec.WebApi.Models.EMEA
{
    /// <summary>
    /// Declares which roles are required to access the annotated target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class RequiredRolesEMEAAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredRolesEMEAAttribute" /> class.
        /// </summary>
        /// <param name="roles">The roles.</param>
        public RequiredRolesEMEAAttribute(string roles)
        {
            // Stored as given, for example "EMEAV1" on the sign-in types.
            Roles = roles;
        }

        /// <summary>
        /// Gets the values passed by constructor.
        /// </summary>
        public string Roles { get; private set; }
    }
}
