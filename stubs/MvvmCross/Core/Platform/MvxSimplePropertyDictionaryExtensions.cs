// Stand-in for the MvvmCross 5 parameter object conversion (MvvmCross.Core.Platform): an object's
// readable public properties become the string dictionary of a navigation request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Core.Platform
{
    public static class MvxSimplePropertyDictionaryExtensions
    {
        public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
        {
            if (input == null)
                return new Dictionary<string, string>();
            if (input is IDictionary<string, string> dictionary)
                return new Dictionary<string, string>(dictionary);
            return input.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .ToDictionary(p => p.Name, p => p.GetValue(input) is object value ? Convert.ToString(value, CultureInfo.CurrentCulture) : null);
        }
    }
}
