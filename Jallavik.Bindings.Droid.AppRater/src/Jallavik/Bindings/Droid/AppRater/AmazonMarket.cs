/*
 * Wraps the Java class org/codechimp/apprater/AmazonMarket so managed code can create one and call
 * its getMarketURI method, and so Java can call back into a managed subclass that overrides
 * GetMarketURI. The Java class reference and the method IDs are looked up on first use and kept in
 * static fields shared by every instance. Calls from managed code go out through GetMarketURI.
 * Calls from Java come in through the handler named in its Register attribute, which wraps
 * n_GetMarketURI_Landroid_content_Context_.
 */
using System;
using Android.Runtime;

namespace Jallavik.Bindings.Droid.AppRater
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AmazonMarket']"
	[global::Android.Runtime.Register("org/codechimp/apprater/AmazonMarket", DoNotGenerateAcw=true)]
	public partial class AmazonMarket : global::Java.Lang.Object, global::Jallavik.Bindings.Droid.AppRater.IMarket {
		/// <summary>
		/// Filled by FindClass on the first read of class_ref; passing it by ref lets later reads
		/// reuse the stored reference instead of searching for the class again.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/codechimp/apprater/AmazonMarket", ref java_class_handle);
			}
		}

		/// <summary>
		/// GetMarketURI uses this class for its nonvirtual call when the instance is a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AmazonMarket); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base class whether this
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected AmazonMarket (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AmazonMarket']/constructor[@name='AmazonMarket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AmazonMarket ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass constructor may already have set the handle, and returning here avoids
			// creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets a Java object of its own Java type, so Java can reach
				// its overrides; plain AmazonMarket uses the cached no-argument constructor ID
				// below.
				if (GetType () != typeof (AmazonMarket)) {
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
			// The delegate is built once and held in a static field, so the same instance stays
			// reachable for every call from Java.
			if (cb_getMarketURI_Landroid_content_Context_ == null)
				cb_getMarketURI_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMarketURI_Landroid_content_Context_);
			return cb_getMarketURI_Landroid_content_Context_;
		}

		static IntPtr n_GetMarketURI_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both handles belong to the Java caller, so DoNotTransfer leaves ownership with it;
			// the result goes back as a new local reference that Java then owns.
			global::Jallavik.Bindings.Droid.AppRater.AmazonMarket __this = global::Java.Lang.Object.GetObject<global::Jallavik.Bindings.Droid.AppRater.AmazonMarket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetMarketURI (p0));
		}
#pragma warning restore 0169

		static IntPtr id_getMarketURI_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AmazonMarket']/method[@name='getMarketURI' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getMarketURI", "(Landroid/content/Context;)Landroid/net/Uri;", "GetGetMarketURI_Landroid_content_Context_Handler")]
		public virtual unsafe global::Android.Net.Uri GetMarketURI (global::Android.Content.Context p0)
		{
			if (id_getMarketURI_Landroid_content_Context_ == IntPtr.Zero)
				id_getMarketURI_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "getMarketURI", "(Landroid/content/Context;)Landroid/net/Uri;");
			// For an exact AmazonMarket a normal virtual call is made; for a managed subclass the
			// call is nonvirtual on ThresholdClass, so base.GetMarketURI in an override reaches
			// the Java code instead of calling the override again.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallObjectMethod  (Handle, id_getMarketURI_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getMarketURI_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

	}
}
