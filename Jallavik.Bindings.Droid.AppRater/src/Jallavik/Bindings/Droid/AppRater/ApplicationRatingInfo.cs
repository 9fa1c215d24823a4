/*
 * Wraps the Java class org/codechimp/apprater/ApplicationRatingInfo, a sealed holder whose name
 * and version values are read from Java through instance getters. There is no public constructor:
 * in this code a new instance is made only by CreateApplicationInfo, which calls a static Java
 * factory and wraps its result. Each property caches its own method ID on first read and then
 * calls the method on this object's Handle.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Jallavik.Bindings.Droid.AppRater
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='ApplicationRatingInfo']"
	[global::Android.Runtime.Register("org/codechimp/apprater/ApplicationRatingInfo", DoNotGenerateAcw=true)]
	public sealed partial class ApplicationRatingInfo : global::Java.Lang.Object {

		/// <summary>
		/// Filled by FindClass the first time class_ref is read; both the static factory and the
		/// instance getters resolve their IDs against it.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/codechimp/apprater/ApplicationRatingInfo", ref java_class_handle);
			}
		}

		/// <summary>
		/// Kept so the runtime can compare the bound Java class with the managed type, even though
		/// a sealed type never takes the subclass path.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ApplicationRatingInfo); }
		}

		/// <summary>
		/// Internal, so outside code cannot wrap raw handles itself; instances come from the
		/// factory or from the runtime.
		/// </summary>
		internal ApplicationRatingInfo (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_getApplicationName;
		public string ApplicationName {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='ApplicationRatingInfo']/method[@name='getApplicationName' and count(parameter)=0]"
			[Register ("getApplicationName", "()Ljava/lang/String;", "GetGetApplicationNameHandler")]
			get {
				// Instance method IDs come from GetMethodID, not GetStaticMethodID, because these
				// getters are called on an object.
				if (id_getApplicationName == IntPtr.Zero)
					id_getApplicationName = JNIEnv.GetMethodID (class_ref, "getApplicationName", "()Ljava/lang/String;");
				// GetString turns the returned Java string into a managed string, and
				// TransferLocalRef lets it release the local reference afterwards.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Stored apart from the string getters because its signature "()I" returns a Java int.
		/// </summary>
		static IntPtr id_getApplicationVersionCode;
		public int ApplicationVersionCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='ApplicationRatingInfo']/method[@name='getApplicationVersionCode' and count(parameter)=0]"
			[Register ("getApplicationVersionCode", "()I", "GetGetApplicationVersionCodeHandler")]
			get {
				if (id_getApplicationVersionCode == IntPtr.Zero)
					id_getApplicationVersionCode = JNIEnv.GetMethodID (class_ref, "getApplicationVersionCode", "()I");
				// A primitive int comes back directly, so no reference has to be converted or
				// released.
				return JNIEnv.CallIntMethod (Handle, id_getApplicationVersionCode);
			}
		}

		/// <summary>
		/// Cached the same way as ApplicationName but with a separate ID, since it resolves to a
		/// different Java method.
		/// </summary>
		static IntPtr id_getApplicationVersionName;
		public string ApplicationVersionName {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='ApplicationRatingInfo']/method[@name='getApplicationVersionName' and count(parameter)=0]"
			[Register ("getApplicationVersionName", "()Ljava/lang/String;", "GetGetApplicationVersionNameHandler")]
			get {
				if (id_getApplicationVersionName == IntPtr.Zero)
					id_getApplicationVersionName = JNIEnv.GetMethodID (class_ref, "getApplicationVersionName", "()Ljava/lang/String;");
				// Converted like ApplicationName: the local reference to the Java string is handed
				// to GetString, which owns it from then on.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationVersionName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static factory ID; its signature returns the Java ApplicationRatingInfo type, which the
		/// runtime maps back to this class.
		/// </summary>
		static IntPtr id_createApplicationInfo_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='ApplicationRatingInfo']/method[@name='createApplicationInfo' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("createApplicationInfo", "(Landroid/content/Context;)Lorg/codechimp/apprater/ApplicationRatingInfo;", "")]
		public static unsafe global::Jallavik.Bindings.Droid.AppRater.ApplicationRatingInfo CreateApplicationInfo (global::Android.Content.Context p0)
		{
			if (id_createApplicationInfo_Landroid_content_Context_ == IntPtr.Zero)
				id_createApplicationInfo_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "createApplicationInfo", "(Landroid/content/Context;)Lorg/codechimp/apprater/ApplicationRatingInfo;");
			// The returned local reference is given to the new wrapper via TransferLocalRef, so
			// the caller receives a managed object that owns it.
			return global::Java.Lang.Object.GetObject<global::Jallavik.Bindings.Droid.AppRater.ApplicationRatingInfo> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createApplicationInfo_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

	}
}
