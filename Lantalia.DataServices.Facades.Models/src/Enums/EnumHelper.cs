/*
 * Reads attributes attached to enum fields by reflection. It turns enum values into display
 * strings, localisation keys, native values and country or language flags, and it lists an enum's
 * values filtered by those flags. The attribute classes only carry data. The private readers in
 * EnumHelper find the member by its ToString name, cast the first matching attribute, and throw
 * ArgumentException when nothing fits, while the Is checks return false instead. The listing
 * methods build lazy LINQ queries, so the flag checks, and any exceptions they raise, run only
 * when the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Marks an enum field with the key that GetEnumLocalisation returns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumLocalisation : Attribute
    {
        public EnumLocalisation(string key)
        {
            Key = key;
        }

        public string Key { get; set; }
    }


    /// <summary>
    /// Marks an enum field with the text that GetEnumDisplay returns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplay : Attribute
    {
        public EnumDisplay(string display)
        {
            Display = display;
        }

        public string Display { get; set; }
    }

    /// <summary>
    /// Adds country flags to a display text; because it derives from EnumDisplay, a member marked
    /// only with this still answers GetEnumDisplay.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplayCountry : EnumDisplay
    {
        /// <summary>
        /// isDst defaults to false, so a member marked with just the display text and the two flags
        /// has IsDst false.
        /// </summary>
        public EnumDisplayCountry(string display, bool isAccount, bool isLocation, Boolean isDst = false)
            : base(display)
        {
            Display = display;
            IsLocation = isLocation;
            IsAccount = isAccount;
            IsDst = isDst;

        }
        public bool IsAccount { get; set; }
        public bool IsLocation { get; set; }
        public bool IsDst { get; set; }

    }

    public static class EnumHelper
    {
        //Adding lambada's to be reused
        private static Func<object, bool> IsAtLocation = x => ((Enum)x).IsLocationCountry();
        /// <summary>
        /// Each wrapper casts its object argument to Enum, so the filters only accept enum values;
        /// OrderByLanguage sorts by the member name that ToString gives.
        /// </summary>
        private static Func<object, bool> IsLanguage = x => ((Enum)x).IsAccountLanguage();
        private static Func<object, bool> IsAccount = x => ((Enum)x).IsAccountCountry();
        private static Func<object, string> OrderByLanguage = x => x.ToString();

        /// <summary>
        /// Looks up the member named by e.ToString() and returns the first attribute of
        /// attributeType found on it; only EnumDisplay and EnumLocalisation requests yield a value.
        /// GetCustomAttributes also matches derived types, so asking for EnumDisplay finds an
        /// EnumDisplayCountry. Any other attributeType throws ArgumentException, as does a missing
        /// attribute, or a value whose ToString is a number or a comma list that no member name
        /// matches.
        /// </summary>
        private static string GetEnumAttributeValue(this Enum e, Type attributeType)
        {
            var type = e.GetType();
            var memInfo = type.GetMember(e.ToString());

            if (memInfo.Length > 0)
            {
                var attributes = memInfo[0].GetCustomAttributes(attributeType, false);

                if (attributes.Length > 0)
                {
                    if (attributeType == typeof(EnumDisplay))
                    {
                        return ((EnumDisplay)attributes[0]).Display;
                    }
                    if (attributeType == typeof(EnumLocalisation))
                    {
                        return ((EnumLocalisation)attributes[0]).Key;
                    }
                }
            }

            throw new ArgumentException(string.Concat("Enum ", e, " has no specified attribute defined!"));
        }

        /// <summary>
        /// Same lookup, but only an EnumDisplayCountry yields its IsDst; a member with only a plain
        /// EnumDisplay throws rather than returning false.
        /// </summary>
        private static bool GetEnumDstValue(this Enum e, Type attributeType)
        {
            var type = e.GetType();
            var memInfo = type.GetMember(e.ToString());

            if (memInfo.Length > 0)
            {
                var attributes = memInfo[0].GetCustomAttributes(attributeType, false);

                if (attributes.Length > 0)
                {
                    if (attributeType == typeof(EnumDisplayCountry))
                    {
                        return ((EnumDisplayCountry)attributes[0]).IsDst;
                    }
                }
            }

            throw new ArgumentException(string.Concat("Enum ", e, " has no specified attribute defined!"));
        }
        /// <summary>
        /// Returns every value of the enum type boxed as object, and Distinct collapses names that
        /// share one underlying number into a single entry. Enum.GetValues throws ArgumentException
        /// at once if e is not an enum type. No display strings are produced here.
        /// </summary>
        public static IEnumerable<object> GetEnumDisplay(this Type e)
        {
            var x = Enum.GetValues(e).Cast<Object>().Distinct();
            return x;
        }
        
        /// <summary>
        /// Reads NativeValue from an EnumDisplayLanguage on the member, and throws like the other
        /// readers when that attribute is absent.
        /// </summary>
        private static string GetEnumNativeValue(this Enum e, Type attributeType)
        {
            var type = e.GetType();
            var memInfo = type.GetMember(e.ToString());

            if (memInfo.Length > 0)
            {
                var attributes = memInfo[0].GetCustomAttributes(attributeType, false);

                if (attributes.Length > 0)
                {
                    if (attributeType == typeof(EnumDisplayLanguage))
                    {
                        return ((EnumDisplayLanguage)attributes[0]).NativeValue;
                    }
                }
            }

            throw new ArgumentException(string.Concat("Enum ", e, " has no specified attribute defined!"));
        }

        //need a mandatory attribute to get a value
        public static string GetEnumDisplay(this Enum e)
        {
            // An EnumDisplayCountry on the member also satisfies this, because it derives from
            // EnumDisplay.
            return GetEnumAttributeValue(e, typeof(EnumDisplay));
        }

        //for localisation key translation only!!
        public static string GetEnumLocalisation(this Enum e)
        {
            // Reads only EnumLocalisation; an EnumDisplay on the same member is no fallback, so a
            // member without the key throws.
            return GetEnumAttributeValue(e, typeof(EnumLocalisation));
        }

        /// <summary>
        /// Reverse lookup: parses each UserLanguage name in the order Enum.GetNames gives and stops
        /// at the first whose EnumDisplay text equals s with ordinal, case-sensitive comparison.
        /// For a member Foo marked [EnumDisplay("foo")], "foo" gives Foo, but "FOO" matches
        /// nothing. With no match FirstOrDefault yields null and Enum.Parse throws
        /// ArgumentNullException. A member without EnumDisplay that is reached before the match
        /// throws ArgumentException.
        /// </summary>
        public static UserLanguage GetUserLanguage(this string s)
        {
            return (UserLanguage)Enum.Parse(typeof(UserLanguage), Enum.GetNames(typeof(UserLanguage)).FirstOrDefault(x => GetEnumAttributeValue((UserLanguage)Enum.Parse(typeof(UserLanguage), x, true), typeof(EnumDisplay)) == s), true);
        }
        /// <summary>
        /// Opposite direction: s is a member name matched ignoring case (Enum.Parse also accepts a
        /// numeric string), and that member's EnumDisplay text comes back, so "FOO" gives "foo" for
        /// the Foo above; an unknown name throws ArgumentException.
        /// </summary>
        public static string GetUserLanguageCode(this string s)
        {
            var x = GetEnumDisplay((UserLanguage)Enum.Parse(typeof(UserLanguage), s, true));

            return x;
        }
        public static bool GetEnumDst(this Enum e)
        {
            return GetEnumDstValue(e, typeof(EnumDisplayCountry));
        }

        public static string GetEnumNativeValue(this Enum e)
        {
            return GetEnumNativeValue(e, typeof(EnumDisplayLanguage));
        }

        //filter the countries used by location or user account
        //else return everything if both are false :)
        public static IEnumerable<object> GetEnumDisplayCountries(this Type e, Boolean includeLocation, Boolean includeAccount)
        {
            var x = Enum.GetValues(e).Cast<Object>().Distinct();

            // includeLocation wins when both flags are true, so account-only countries are then
            // left out. Members with no EnumDisplayCountry count as false and are dropped, not
            // thrown on.
            if (includeLocation) { x = x.Where(f => IsAtLocation((Enum)f)); }
            else if (includeAccount) { x = x.Where(f => IsAccount((Enum)f)); }

            return x;
        }

        public static Boolean IsLocationCountry(this Enum value)
        {
            // Null throws ArgumentException whose message is the parameter name.
            if (value == null) throw new ArgumentException("value");

            string name = value.ToString();
            // GetField needs a single defined member name, so value must be one named member, not
            // a combined or undefined number.
            object[] attrs = value.GetType().GetField(name).GetCustomAttributes(typeof(EnumDisplayCountry), false);

            // A missing EnumDisplayCountry counts as false, so plain EnumDisplay members are
            // neither location nor account countries.
            return (attrs != null && attrs.Length > 0)
                   && ((EnumDisplayCountry)attrs[0]).IsLocation;
        }

        public static Boolean IsAccountCountry(this Enum value)
        {
            if (value == null) throw new ArgumentException("value");

            string name = value.ToString();
            object[] attrs = value.GetType().GetField(name).GetCustomAttributes(typeof(EnumDisplayCountry), false);

            return (attrs != null && attrs.Length > 0)
                   && ((EnumDisplayCountry)attrs[0]).IsAccount;
        }

        public static Boolean IsAccountLanguage(this Enum value)
        {
            if (value == null) throw new ArgumentException("value");

            string name = value.ToString();
            // Same pattern as the country checks but against EnumDisplayLanguage, so a language
            // member needs that attribute for IsAccount to count.
            object[] attrs = value.GetType().GetField(name).GetCustomAttributes(typeof(EnumDisplayLanguage), false);

            return (attrs != null && attrs.Length > 0)
                   && ((EnumDisplayLanguage)attrs[0]).IsAccount;
        }

        public static IEnumerable<object> GetEnumDisplayLanguages(this Type e, Boolean includeAccountOnly)
        {
            // No Distinct here, unlike the other listers: names sharing one number each yield an
            // entry, in Enum.GetValues order.
            var query = Enum.GetValues(e).Cast<object>();

            if (includeAccountOnly) { query = query.Where(f => IsLanguage((Enum)f)); }

            return query;
        }

        public static IEnumerable<object> GetEnumDisplayStingLanguages(this Type e, Boolean includeAccountOnly)
        {
            var x = Enum.GetValues(e).Cast<Object>().Distinct();

            if (includeAccountOnly) { x = x.Where(f => IsLanguage((Enum)f)); }

            // Sorts the remaining values by member name with the default string comparer, which
            // follows the current culture; Distinct above keeps one entry per underlying number.
            return x.OrderBy(OrderByLanguage);
        }
    }
}
