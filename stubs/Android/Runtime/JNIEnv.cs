// Stands in for the JNI layer of Mono.Android (JNIEnv, JValue, JNINativeWrapper, the Register
// attribute). No Java VM runs here: classes and methods get made-up ids, objects get handles
// that map back to their managed peers, and calls into Java do nothing and return defaults.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Runtime
{
    public interface IJavaObject
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
        | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>Marks a parameter whose int values the binding generator turned into an enum.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public struct JValue
    {
        public JValue(IJavaObject value) { Handle = value?.Handle ?? IntPtr.Zero; Value = value; }
        public JValue(bool value) { Handle = IntPtr.Zero; Value = value; }
        public JValue(int value) { Handle = IntPtr.Zero; Value = value; }

        public IntPtr Handle { get; }
        public object Value { get; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate itself, without the wrapper Mono.Android adds to pass managed
        /// exceptions on to Java.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class JNIEnv
    {
        static long lastHandle;
        static readonly Dictionary<IntPtr, WeakReference<object>> peers = new Dictionary<IntPtr, WeakReference<object>>();
        static readonly Dictionary<string, IntPtr> ids = new Dictionary<string, IntPtr>();

        internal static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref lastHandle));

        internal static void Register(IntPtr handle, object peer)
        {
            lock (peers)
                peers[handle] = new WeakReference<object>(peer);
        }

        internal static object Lookup(IntPtr handle)
        {
            lock (peers)
                return handle != IntPtr.Zero && peers.TryGetValue(handle, out var peer) && peer.TryGetTarget(out var target) ? target : null;
        }

        static IntPtr Id(string key)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(key, out var id))
                    ids[key] = id = NewHandle();
                return id;
            }
        }

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = Id(className);
            return cachedJniClassHandle;
        }

        /// <summary>
        /// The ids are made up, so the same class handle, name and signature always give the same
        /// id; no method is checked to exist, unlike JNI, which throws when none is found.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Id($"{kls}.{name}{signature}");

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => Id($"{kls}.{name}{signature}");

        public static IntPtr StartCreateInstance(Type type, string signature, params JValue[] args) => NewHandle();

        public static IntPtr StartCreateInstance(IntPtr kls, IntPtr ctor, params JValue[] args) => NewHandle();

        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] args)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr kls, IntPtr ctor, params JValue[] args)
        {
        }

        /// <summary>
        /// No call reaches Java in this stub: the calls below do nothing and return a zero handle,
        /// zero or nothing.
        /// </summary>
        public static IntPtr CallObjectMethod(IntPtr instance, IntPtr method, params JValue[] args) => IntPtr.Zero;

        public static IntPtr CallNonvirtualObjectMethod(IntPtr instance, IntPtr kls, IntPtr method, params JValue[] args) => IntPtr.Zero;

        public static int CallIntMethod(IntPtr instance, IntPtr method, params JValue[] args) => 0;

        public static IntPtr CallStaticObjectMethod(IntPtr kls, IntPtr method, params JValue[] args) => IntPtr.Zero;

        public static void CallStaticVoidMethod(IntPtr kls, IntPtr method, params JValue[] args)
        {
        }

        /// <summary>
        /// Finds a .NET string registered under the handle instead of reading a Java string; any
        /// other handle gives null.
        /// </summary>
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => Lookup(value) as string;

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
