// Stand-in for MvvmCross.Platform.Platform tracing (MvvmCross 5): IMvxTrace, MvxTraceLevel and the
// static MvxTrace that writes to the trace set up by the setup (debug output until then).
using System;

namespace MvvmCross.Platform.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, Func<string> message);
        void Trace(MvxTraceLevel level, string tag, string message);
        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
    }

    public class MvxDebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message) => Trace(level, tag, message());

        public void Trace(MvxTraceLevel level, string tag, string message)
            => System.Diagnostics.Debug.WriteLine($"{tag}:{level}:{message}");

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
                Trace(level, tag, args == null || args.Length == 0 ? message : string.Format(message, args));
            }
            catch (FormatException)
            {
                Trace(MvxTraceLevel.Error, tag, "Exception during trace of " + message);
            }
        }
    }

    public static class MvxTrace
    {
        private const string DefaultTag = "mvx";
        private static IMvxTrace _realTrace = new MvxDebugTrace();

        public static void Initialize(IMvxTrace trace) => _realTrace = trace ?? new MvxDebugTrace();

        public static void Trace(string message, params object[] args) => TaggedTrace(MvxTraceLevel.Diagnostic, DefaultTag, message, args);
        public static void Trace(MvxTraceLevel level, string message, params object[] args) => TaggedTrace(level, DefaultTag, message, args);
        public static void Warning(string message, params object[] args) => TaggedTrace(MvxTraceLevel.Warning, DefaultTag, message, args);
        public static void Error(string message, params object[] args) => TaggedTrace(MvxTraceLevel.Error, DefaultTag, message, args);
        public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
            => _realTrace.Trace(level, tag, message, args ?? new object[0]);
    }
}
