/*
 * Wraps the Java class org/codechimp/apprater/GoogleMarket, letting managed code build one and ask
 * it for a market Uri, and letting Java call the GetMarketURI override of a managed subclass.
 * Class and method lookups run once and are stored in static fields shared across all instances.
 * Outgoing calls go through GetMarketURI; incoming calls from Java arrive through the handler that
 * its Register attribute names, which forwards to n_GetMarketURI_Landroid_content_Context_.
 */
using System;
using Android.Runtime;

namespace Jallavik.Bindings.Droid.AppRater
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='GoogleMarket']"
	[global::Android.Runtime.Register("org/codechimp/apprater/GoogleMarket", DoNotGenerateAcw=true)]
	public partial class GoogleMarket : global::Java.Lang.Object, global::Jallavik.Bindings.Droid.AppRater.IMarket {

		/// <summary>
		/// Receives the class reference from FindClass the first time class_ref is read, which
		/// stops later reads from looking the class up again.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/codechimp/apprater/GoogleMarket", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives GetMarketURI the Java class to target when it must bypass a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GoogleMarket); }
		}

		/// <summary>
		/// Lets the runtime wrap a Java GoogleMarket that already exists, with transfer deciding
		/// whether the wrapper owns the given reference.
		/// </summary>
		protected GoogleMarket (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='GoogleMarket']/constructor[@name='GoogleMarket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public GoogleMarket ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a more derived constructor already set the handle, returning keeps a second Java
			// object from being made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclasses are created as their own Java type so their overrides can be called
				// from Java; the exact type goes on to use the cached constructor ID.
				if (GetType () != typeof (GoogleMarket)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getMarketURI_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetGetMarketURI_Landroid_content_Context_Handler ()
		{
			// Built once and stored in a static field, so the delegate Java calls through stays
			// reachable.
			if (cb_getMarketURI_Landroid_content_Context_ == null)
				cb_getMarketURI_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMarketURI_Landroid_content_Context_);
			return cb_getMarketURI_Landroid_content_Context_;
		}

		static IntPtr n_GetMarketURI_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The two handles stay owned by the Java caller (DoNotTransfer); the Uri goes back as
			// a fresh local reference.
			global::Jallavik.Bindings.Droid.AppRater.GoogleMarket __this = global::Java.Lang.Object.GetObject<global::Jallavik.Bindings.Droid.AppRater.GoogleMarket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetMarketURI (p0));
		}
#pragma warning restore 0169

		static IntPtr id_getMarketURI_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='GoogleMarket']/method[@name='getMarketURI' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getMarketURI", "(Landroid/content/Context;)Landroid/net/Uri;", "GetGetMarketURI_Landroid_content_Context_Handler")]
		public virtual unsafe global::Android.Net.Uri GetMarketURI (global::Android.Content.Context p0)
		{
			if (id_getMarketURI_Landroid_content_Context_ == IntPtr.Zero)
				id_getMarketURI_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "getMarketURI", "(Landroid/content/Context;)Landroid/net/Uri;");
			// An exact GoogleMarket gets a virtual call; a managed subclass gets a nonvirtual call
			// on ThresholdClass, so base.GetMarketURI inside an override runs the Java method
			// rather than looping back.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallObjectMethod  (Handle, id_getMarketURI_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getMarketURI_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

	}
}
