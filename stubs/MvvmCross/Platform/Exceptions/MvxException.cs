// Stand-in for MvvmCross.Platform.Exceptions.MvxException (MvvmCross 5).
using System;
using System.Globalization;

namespace MvvmCross.Platform.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException()
        {
        }

        public MvxException(string message) : base(message)
        {
        }

        public MvxException(string messageFormat, params object[] messageFormatArguments)
            : base(string.Format(CultureInfo.InvariantCulture, messageFormat, messageFormatArguments))
        {
        }

        public MvxException(Exception innerException, string messageFormat, params object[] formatArguments)
            : base(string.Format(CultureInfo.InvariantCulture, messageFormat, formatArguments), innerException)
        {
        }
    }
}
