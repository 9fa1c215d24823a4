/*
 * Tells the runtime's TypeManager how to map Java class names in package org/codechimp/apprater to
 * the managed wrapper types. RegisterPackages pairs that package with a lookup function; the
 * lookup builds its name table on first use and resolves each match by name through Type.GetType.
 */
using System;

namespace Java.Interop {

	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{
						"org/codechimp/apprater",
					},
					new Converter<string, Type>[]{
						lookup_org_codechimp_apprater_package,
					});
		}

		/// <summary>
		/// Each entry in mappings has the form "javaName:managedName"; LookupTypeMapping finds the
		/// managed name, and a Java type with no entry yields null.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}

		static string[] package_org_codechimp_apprater_mappings;
		static Type lookup_org_codechimp_apprater_package (string klass)
		{
			// The table is built on the first lookup and kept for every later call.
			if (package_org_codechimp_apprater_mappings == null) {
				package_org_codechimp_apprater_mappings = new string[]{
					"org/codechimp/apprater/AmazonMarket:Jallavik.Bindings.Droid.AppRater.AmazonMarket",
					"org/codechimp/apprater/AmazonMarket:Jallavik.Bindings.Droid.AppRater.AmazonMarket",
					"org/codechimp/apprater/ApplicationRatingInfo:Jallavik.Bindings.Droid.AppRater.ApplicationRatingInfo",
					"org/codechimp/apprater/ApplicationRatingInfo:Jallavik.Bindings.Droid.AppRater.ApplicationRatingInfo",
					"org/codechimp/apprater/AppRater:Jallavik.Bindings.Droid.AppRater.AppRater",
					"org/codechimp/apprater/AppRater:Jallavik.Bindings.Droid.AppRater.AppRater",
					"org/codechimp/apprater/GoogleMarket:Jallavik.Bindings.Droid.AppRater.GoogleMarket",
					"org/codechimp/apprater/GoogleMarket:Jallavik.Bindings.Droid.AppRater.GoogleMarket",
				};
			}

			return Lookup (package_org_codechimp_apprater_mappings, klass);
		}
	}
}
