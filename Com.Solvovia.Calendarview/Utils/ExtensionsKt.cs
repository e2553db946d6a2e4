/*
 * Exposes static methods of the Java utility class ExtensionsKt to managed code; every method
 * forwards its arguments to the Java static method named by the signature string in __id and
 * converts the result. Object arguments go as raw handles, with zero for null, and GC.KeepAlive
 * holds them until the call returns. Returned object references are taken over with
 * TransferLocalRef so the wrapper releases them. NoIndex is a C# const, so its value of -1 is
 * built into callers rather than read from Java.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview.Utils {
	/// <java-name>com/solvovia/calendarview/utils/ExtensionsKt</java-name>
	[global::Android.Runtime.Register ("com/solvovia/calendarview/utils/ExtensionsKt", DoNotGenerateAcw=true)]
	public sealed class ExtensionsKt : global::Java.Lang.Object {
		/// <summary>
		/// Static peer metadata; every method below resolves and invokes its Java static method
		/// through this instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/utils/ExtensionsKt", typeof (ExtensionsKt));
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal wrapping constructor; the class offers no public constructor and is used only
		/// through its static members.
		/// </summary>
		internal ExtensionsKt (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>NO_INDEX</java-name>
		[global::Android.Runtime.Register ("NO_INDEX")]
		public const int NoIndex = (int) -1;

		// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.utils']/class[@name='ExtensionsKt']/method[@name='getNamedString' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
		[global::Android.Runtime.Register ("getNamedString", "(Landroid/graphics/Rect;)Ljava/lang/String;", "")]
		public static unsafe string GetNamedString (global::Android.Graphics.Rect obj)
		{
			// __id pairs the Java method name with its JNI signature: one Rect argument and a
			// String result.
			const string __id = "getNamedString.(Landroid/graphics/Rect;)Ljava/lang/String;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Java string is read into a managed string and its local reference released
				// through TransferLocalRef; a null result is not checked before returning.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.utils']/class[@name='ExtensionsKt']/method[@name='getNext' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[global::Android.Runtime.Register ("getNext", "(Lorg/threeten/bp/YearMonth;)Lorg/threeten/bp/YearMonth;", "")]
		public static unsafe global::Org.Threeten.BP.YearMonth GetNext (global::Org.Threeten.BP.YearMonth obj)
		{
			// YearMonth in and YearMonth out; the value is whatever the Java getNext returns,
			// wrapped as a managed peer.
			const string __id = "getNext.(Lorg/threeten/bp/YearMonth;)Lorg/threeten/bp/YearMonth;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// A zero handle from Java comes back as null here even though the return type is
				// not marked nullable.
				return global::Java.Lang.Object.GetObject<global::Org.Threeten.BP.YearMonth> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.utils']/class[@name='ExtensionsKt']/method[@name='getPrevious' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[global::Android.Runtime.Register ("getPrevious", "(Lorg/threeten/bp/YearMonth;)Lorg/threeten/bp/YearMonth;", "")]
		public static unsafe global::Org.Threeten.BP.YearMonth GetPrevious (global::Org.Threeten.BP.YearMonth obj)
		{
			// Same shape as GetNext, calling the Java getPrevious; the argument is kept alive
			// until the call returns.
			const string __id = "getPrevious.(Lorg/threeten/bp/YearMonth;)Lorg/threeten/bp/YearMonth;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Threeten.BP.YearMonth> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.utils']/class[@name='ExtensionsKt']/method[@name='getYearMonth' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[global::Android.Runtime.Register ("getYearMonth", "(Lorg/threeten/bp/LocalDate;)Lorg/threeten/bp/YearMonth;", "")]
		public static unsafe global::Org.Threeten.BP.YearMonth GetYearMonth (global::Org.Threeten.BP.LocalDate obj)
		{
			// Signature takes an org.threeten.bp LocalDate and returns a YearMonth; only obj needs
			// to be kept alive.
			const string __id = "getYearMonth.(Lorg/threeten/bp/LocalDate;)Lorg/threeten/bp/YearMonth;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Threeten.BP.YearMonth> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.utils']/class[@name='ExtensionsKt']/method[@name='inflate' and count(parameter)=3 and parameter[1][@type='android.view.ViewGroup'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("inflate", "(Landroid/view/ViewGroup;IZ)Landroid/view/View;", "")]
		public static unsafe global::Android.Views.View Inflate (global::Android.Views.ViewGroup obj, int layoutRes, bool attachToRoot)
		{
			// Three arguments: the ViewGroup by handle, then layoutRes and attachToRoot by value,
			// so only obj needs GC.KeepAlive.
			const string __id = "inflate.(Landroid/view/ViewGroup;IZ)Landroid/view/View;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue (layoutRes);
				__args [2] = new JniArgumentValue (attachToRoot);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The inflated View arrives as a local reference that the returned wrapper takes
				// over.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.utils']/class[@name='ExtensionsKt']/method[@name='orFalse' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[global::Android.Runtime.Register ("orFalse", "(Ljava/lang/Boolean;)Z", "")]
		public static unsafe bool OrFalse (global::Java.Lang.Boolean obj)
		{
			// The result is a primitive boolean returned directly, so there is no reference to
			// release; a null obj is sent as a zero handle and the Java method decides the result.
			const string __id = "orFalse.(Ljava/lang/Boolean;)Z";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.utils']/class[@name='ExtensionsKt']/method[@name='orZero' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[global::Android.Runtime.Register ("orZero", "(Ljava/lang/Integer;)I", "")]
		public static unsafe int OrZero (global::Java.Lang.Integer obj)
		{
			// Returns the Java method's primitive int as-is; obj goes as a handle or zero when
			// null, and nothing needs freeing afterwards.
			const string __id = "orZero.(Ljava/lang/Integer;)I";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

	}
}
