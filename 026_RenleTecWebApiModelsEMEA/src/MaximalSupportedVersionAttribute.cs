using System;

namespace RenleTec.WebApi.Models.EMEA
{
	/// <summary>
	/// Declares which maximal mobile application version is supported by the annotated target.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Property | AttributeTargets.Field,
		AllowMultiple = false
		)]
	public class MaximalSupportedVersionAttribute : Attribute
	{
		/// <summary>
		/// Default version which states that the layer is available for every version.
		/// In other words there is not maximum version for availability.
		/// </summary>
		public static Version DefaultVersion = new Version(9999, 9999, 9999, 9999);

		/// <summary>
		/// Initializes a new instance of the <see cref="MaximalSupportedVersionAttribute" /> class.
		/// </summary>
		/// <param name="version">The version.</param>
		public MaximalSupportedVersionAttribute(string version = null)
		{
			// Null means no upper limit; bad text makes Version.Parse throw at the time the
			// attribute is read.
			Version = version != null ? Version.Parse(version) : DefaultVersion;
		}

		/// <summary>
		/// Gets the maximal supported version as <see cref="Version" />.
		/// </summary>
		public Version Version { get; private set; }

		/// <summary>
		/// Set it to true, if the request (marked layer) must provide mobile application version.
		/// The field is optional in default.
		/// </summary>
		public bool IsFieldRequired { get; set; }
	}
}
