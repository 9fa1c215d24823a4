/*
 * Exposes the static methods of the Java class org/codechimp/apprater/AppRater to managed code,
 * plus a Market property built on its getMarket and setMarket pair. Every wrapper follows one
 * pattern: on first call it looks up its static method ID and stores it in its own static field,
 * then passes its arguments as JValue values to a static JNI call on class_ref. Apart from these
 * cached IDs and the class reference, the managed side keeps no state, so any settings made
 * through the setters live in the Java class. Overloads of app_launched each cache their own ID
 * because each Java signature resolves to a different method ID.
 */
using System;
using Android.Runtime;

namespace Jallavik.Bindings.Droid.AppRater
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']"
	[global::Android.Runtime.Register("org/codechimp/apprater/AppRater", DoNotGenerateAcw=true)]
	public partial class AppRater : global::Java.Lang.Object {

		/// <summary>
		/// Receives the JNI class reference from FindClass on first use; every static call below
		/// passes class_ref, so each one triggers this lookup only once.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/codechimp/apprater/AppRater", ref java_class_handle);
			}
		}

		/// <summary>
		/// Paired with ThresholdType so the runtime can tell the bound Java class apart from a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AppRater); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java AppRater that already exists; transfer says who owns
		/// the incoming reference.
		/// </summary>
		protected AppRater (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/constructor[@name='AppRater' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AppRater ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returning early when a handle is already set keeps a subclass chain from creating
			// two Java objects.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created through its own Java type; an exact AppRater uses
				// the cached "()V" constructor ID instead.
				if (GetType () != typeof (AppRater)) {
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

		/// <summary>
		/// Getter and setter map to two different Java methods, so each keeps its own cached method
		/// ID.
		/// </summary>
		static IntPtr id_getMarket;
		static IntPtr id_setMarket_Lorg_codechimp_apprater_Market_;
		/// <summary>
		/// Reads and writes a value held on the Java side; the returned wrapper is typed as the
		/// IMarket interface rather than a concrete class.
		/// </summary>
		public static global::Jallavik.Bindings.Droid.AppRater.IMarket Market {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='getMarket' and count(parameter)=0]"
			[Register ("getMarket", "()Lorg/codechimp/apprater/Market;", "GetGetMarketHandler")]
			get {
				// The ID is fetched once with the getter's signature
				// "()Lorg/codechimp/apprater/Market;" and reused on later reads.
				if (id_getMarket == IntPtr.Zero)
					id_getMarket = JNIEnv.GetStaticMethodID (class_ref, "getMarket", "()Lorg/codechimp/apprater/Market;");
				// TransferLocalRef hands the local reference returned by the call to the new
				// wrapper, which then owns it.
				return global::Java.Lang.Object.GetObject<global::Jallavik.Bindings.Droid.AppRater.IMarket> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getMarket), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMarket", "(Lorg/codechimp/apprater/Market;)V", "GetSetMarket_Lorg_codechimp_apprater_Market_Handler")]
			set {
				// The setter's signature takes a Market object and returns void, which is why it
				// needs an ID separate from the getter's.
				if (id_setMarket_Lorg_codechimp_apprater_Market_ == IntPtr.Zero)
					id_setMarket_Lorg_codechimp_apprater_Market_ = JNIEnv.GetStaticMethodID (class_ref, "setMarket", "(Lorg/codechimp/apprater/Market;)V");
				// The assigned wrapper goes into a JValue, so the call passes its Java object
				// rather than anything managed.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setMarket_Lorg_codechimp_apprater_Market_, new JValue (value));
			}
		}

		/// <summary>
		/// ID for the one-argument app_launched overload; the other two overloads each keep their
		/// own ID below.
		/// </summary>
		static IntPtr id_app_launched_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='app_launched' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("app_launched", "(Landroid/content/Context;)V", "")]
		public static unsafe void App_launched (global::Android.Content.Context p0)
		{
			// Lookup uses the exact signature "(Landroid/content/Context;)V", which picks this
			// overload out from the others of the same name.
			if (id_app_launched_Landroid_content_Context_ == IntPtr.Zero)
				id_app_launched_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "app_launched", "(Landroid/content/Context;)V");
			// The context wrapper is passed through JValue, which hands the Java method its
			// underlying Java object.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_app_launched_Landroid_content_Context_, new JValue (p0));
		}

		/// <summary>
		/// Cached ID for the overload taking a context and two Java ints, signature
		/// "(Landroid/content/Context;II)V".
		/// </summary>
		static IntPtr id_app_launched_Landroid_content_Context_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='app_launched' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("app_launched", "(Landroid/content/Context;II)V", "")]
		public static unsafe void App_launched (global::Android.Content.Context p0, int p1, int p2)
		{
			if (id_app_launched_Landroid_content_Context_II == IntPtr.Zero)
				id_app_launched_Landroid_content_Context_II = JNIEnv.GetStaticMethodID (class_ref, "app_launched", "(Landroid/content/Context;II)V");
			// Arguments are passed in declared order; p1 and p2 arrive in Java as int values with
			// no conversion here.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_app_launched_Landroid_content_Context_II, new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Cached ID for the five-argument overload, signature "(Landroid/content/Context;IIII)V",
		/// separate from the other two.
		/// </summary>
		static IntPtr id_app_launched_Landroid_content_Context_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='app_launched' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("app_launched", "(Landroid/content/Context;IIII)V", "")]
		public static unsafe void App_launched (global::Android.Content.Context p0, int p1, int p2, int p3, int p4)
		{
			if (id_app_launched_Landroid_content_Context_IIII == IntPtr.Zero)
				id_app_launched_Landroid_content_Context_IIII = JNIEnv.GetStaticMethodID (class_ref, "app_launched", "(Landroid/content/Context;IIII)V");
			// Five JValue arguments are built in order, the context first and then four ints; JNI
			// matches them by position against the signature.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_app_launched_Landroid_content_Context_IIII, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		/// <summary>
		/// ID for rateNow, looked up the first time RateNow is called and reused after that.
		/// </summary>
		static IntPtr id_rateNow_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='rateNow' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("rateNow", "(Landroid/content/Context;)V", "")]
		public static unsafe void RateNow (global::Android.Content.Context p0)
		{
			// Same lazy lookup: a zero field means the ID has not yet been fetched.
			if (id_rateNow_Landroid_content_Context_ == IntPtr.Zero)
				id_rateNow_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "rateNow", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_rateNow_Landroid_content_Context_, new JValue (p0));
		}

		/// <summary>
		/// Cached ID for resetData; like the other wrappers it passes the context straight through
		/// and returns nothing.
		/// </summary>
		static IntPtr id_resetData_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='resetData' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("resetData", "(Landroid/content/Context;)V", "")]
		public static unsafe void ResetData (global::Android.Content.Context p0)
		{
			if (id_resetData_Landroid_content_Context_ == IntPtr.Zero)
				id_resetData_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "resetData", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_resetData_Landroid_content_Context_, new JValue (p0));
		}

		/// <summary>
		/// The theme setters take no arguments, so their calls below pass no JValue at all.
		/// </summary>
		static IntPtr id_setDarkTheme;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='setDarkTheme' and count(parameter)=0]"
		[Register ("setDarkTheme", "()V", "")]
		public static unsafe void SetDarkTheme ()
		{
			if (id_setDarkTheme == IntPtr.Zero)
				id_setDarkTheme = JNIEnv.GetStaticMethodID (class_ref, "setDarkTheme", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDarkTheme);
		}

		/// <summary>
		/// The "(Z)V" signature means the bool goes to Java as a boolean.
		/// </summary>
		static IntPtr id_setDontRemindButtonVisible_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='setDontRemindButtonVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDontRemindButtonVisible", "(Z)V", "")]
		public static unsafe void SetDontRemindButtonVisible (bool p0)
		{
			if (id_setDontRemindButtonVisible_Z == IntPtr.Zero)
				id_setDontRemindButtonVisible_Z = JNIEnv.GetStaticMethodID (class_ref, "setDontRemindButtonVisible", "(Z)V");
			// JValue wraps the C# bool so JNI receives it as a Java boolean.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDontRemindButtonVisible_Z, new JValue (p0));
		}

		static IntPtr id_setLightTheme;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='setLightTheme' and count(parameter)=0]"
		[Register ("setLightTheme", "()V", "")]
		public static unsafe void SetLightTheme ()
		{
			if (id_setLightTheme == IntPtr.Zero)
				id_setLightTheme = JNIEnv.GetStaticMethodID (class_ref, "setLightTheme", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setLightTheme);
		}

		/// <summary>
		/// ID for setNumDaysForRemindLater; the int is forwarded unchanged, with no range check on
		/// the managed side.
		/// </summary>
		static IntPtr id_setNumDaysForRemindLater_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='setNumDaysForRemindLater' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNumDaysForRemindLater", "(I)V", "")]
		public static unsafe void SetNumDaysForRemindLater (int p0)
		{
			if (id_setNumDaysForRemindLater_I == IntPtr.Zero)
				id_setNumDaysForRemindLater_I = JNIEnv.GetStaticMethodID (class_ref, "setNumDaysForRemindLater", "(I)V");
			// The value is passed as a Java int through JValue.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setNumDaysForRemindLater_I, new JValue (p0));
		}

		/// <summary>
		/// ID for setNumLaunchesForRemindLater; as with the days setter, no range check is made
		/// before the value is forwarded.
		/// </summary>
		static IntPtr id_setNumLaunchesForRemindLater_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='setNumLaunchesForRemindLater' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNumLaunchesForRemindLater", "(I)V", "")]
		public static unsafe void SetNumLaunchesForRemindLater (int p0)
		{
			if (id_setNumLaunchesForRemindLater_I == IntPtr.Zero)
				id_setNumLaunchesForRemindLater_I = JNIEnv.GetStaticMethodID (class_ref, "setNumLaunchesForRemindLater", "(I)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setNumLaunchesForRemindLater_I, new JValue (p0));
		}

		/// <summary>
		/// Paired with the version-name setter below; each one caches its own ID.
		/// </summary>
		static IntPtr id_setVersionCodeCheckEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='setVersionCodeCheckEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setVersionCodeCheckEnabled", "(Z)V", "")]
		public static unsafe void SetVersionCodeCheckEnabled (bool p0)
		{
			if (id_setVersionCodeCheckEnabled_Z == IntPtr.Zero)
				id_setVersionCodeCheckEnabled_Z = JNIEnv.GetStaticMethodID (class_ref, "setVersionCodeCheckEnabled", "(Z)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setVersionCodeCheckEnabled_Z, new JValue (p0));
		}

		/// <summary>
		/// Separate ID because setVersionNameCheckEnabled is a distinct Java method, even though it
		/// has the same "(Z)V" signature.
		/// </summary>
		static IntPtr id_setVersionNameCheckEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='setVersionNameCheckEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setVersionNameCheckEnabled", "(Z)V", "")]
		public static unsafe void SetVersionNameCheckEnabled (bool p0)
		{
			if (id_setVersionNameCheckEnabled_Z == IntPtr.Zero)
				id_setVersionNameCheckEnabled_Z = JNIEnv.GetStaticMethodID (class_ref, "setVersionNameCheckEnabled", "(Z)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setVersionNameCheckEnabled_Z, new JValue (p0));
		}

		/// <summary>
		/// ID for showRateDialog, fetched once with the context-taking signature.
		/// </summary>
		static IntPtr id_showRateDialog_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.codechimp.apprater']/class[@name='AppRater']/method[@name='showRateDialog' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("showRateDialog", "(Landroid/content/Context;)V", "")]
		public static unsafe void ShowRateDialog (global::Android.Content.Context p0)
		{
			if (id_showRateDialog_Landroid_content_Context_ == IntPtr.Zero)
				id_showRateDialog_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "showRateDialog", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_showRateDialog_Landroid_content_Context_, new JValue (p0));
		}

	}
}
