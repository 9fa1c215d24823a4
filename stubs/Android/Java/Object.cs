// Stands in for Java.Lang.Object of Mono.Android: the managed peer of a Java object. No Java VM
// runs here, so the handle is a number that JNIEnv hands out and maps back to this object.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        public Object()
        {
            SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public Class Class => new Class(GetType());

        public static explicit operator int(Object value) => value is Integer i ? i.Value : throw new InvalidCastException();

        public static explicit operator float(Object value) => value is Float f ? f.Value : throw new InvalidCastException();

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            JNIEnv.Register(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return JNIEnv.Lookup(handle) as T;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>Called when the Java peer is collected: never, as no Java VM runs here.</summary>
        protected virtual void JavaFinalize()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
