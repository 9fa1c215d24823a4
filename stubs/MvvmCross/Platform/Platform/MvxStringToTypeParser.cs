// Stand-in for MvvmCross.Platform.Platform.MvxStringToTypeParser (MvvmCross 5): reads navigation
// parameter strings as the types of Init parameters; the setup may add extra parsers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.Platform
{
    public interface IMvxStringToTypeParser
    {
        bool TypeSupported(Type targetType);
        object ReadValue(Type targetType, string input, string fieldOrParameterName);
    }

    public class MvxStringToTypeParser : IMvxStringToTypeParser
    {
        public interface IExtraParser
        {
            bool Parses(Type t);
            object ReadValue(Type t, string input, string fieldOrParameterName);
        }

        private static readonly Dictionary<Type, Func<string, object>> Parsers = new Dictionary<Type, Func<string, object>>
        {
            { typeof(string), s => s },
            { typeof(bool), s => bool.Parse(s) },
            { typeof(int), s => int.Parse(s, CultureInfo.CurrentCulture) },
            { typeof(long), s => long.Parse(s, CultureInfo.CurrentCulture) },
            { typeof(short), s => short.Parse(s, CultureInfo.CurrentCulture) },
            { typeof(double), s => double.Parse(s, CultureInfo.CurrentCulture) },
            { typeof(float), s => float.Parse(s, CultureInfo.CurrentCulture) },
            { typeof(decimal), s => decimal.Parse(s, CultureInfo.CurrentCulture) },
            { typeof(Guid), s => Guid.Parse(s) },
            { typeof(DateTime), s => DateTime.Parse(s, CultureInfo.CurrentCulture) },
        };

        public IList<IExtraParser> ExtraParsers { get; } = new List<IExtraParser>();

        /// <summary>
        /// The types a navigation parameter carries as a single string value.
        /// </summary>
        public static bool IsSimple(Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            return underlying.IsEnum || underlying.IsPrimitive || Parsers.ContainsKey(underlying);
        }

        public bool TypeSupported(Type targetType)
            => targetType.IsEnum || Parsers.ContainsKey(targetType) || ExtraParsers.Any(p => p.Parses(targetType));

        public object ReadValue(Type targetType, string input, string fieldOrParameterName)
        {
            if (Parsers.TryGetValue(targetType, out var parse))
                return input == null && targetType == typeof(string) ? null : parse(input);
            if (targetType.IsEnum)
                return Enum.Parse(targetType, input, true);
            var extra = ExtraParsers.FirstOrDefault(p => p.Parses(targetType));
            if (extra != null)
                return extra.ReadValue(targetType, input, fieldOrParameterName);
            throw new MvxException("No parser for {0} of type {1}", fieldOrParameterName, targetType);
        }
    }
}
