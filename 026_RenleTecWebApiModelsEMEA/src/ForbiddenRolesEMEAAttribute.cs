using System;

namespace RenleTec.WebApi.Models.EMEA
{
    /// <summary>
    /// Declares which roles are disallowed to access the annotated target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ForbiddenRolesEMEAAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ForbiddenRolesEMEAAttribute" /> class.
        /// </summary>
        /// <param name="roles">The roles.</param>
        public ForbiddenRolesEMEAAttribute(string roles)
        {
            // Stored unparsed; whoever reads it splits or compares the text.
            Roles = roles;
        }

        /// <summary>
        /// Gets the values passed by constructor.
        /// </summary>
        public string Roles { get; private set; }
    }
}
