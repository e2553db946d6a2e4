/*
 * Bridges com.solvovia.calendarview.ui.MonthHeaderFooterBinder and the managed
 * IMonthHeaderFooterBinder in both directions, in the same way IDayBinderInvoker does for days but
 * with CalendarMonth in place of CalendarDay. The constructor validates the handle, then keeps a
 * global reference to the wrapped object's concrete class. Method IDs for bind and create are
 * looked up against that class on first call and cached on the instance. Managed-to-Java calls
 * pass handles in a stack-allocated JValue array. Java-to-managed calls enter through static n_
 * methods, whose delegates are created once, and forward to Bind or Create on the managed
 * implementation. Dispose frees the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendarview.UI {
	/// <java-name>com/solvovia/calendarview/ui/MonthHeaderFooterBinder</java-name>
	[global::Android.Runtime.Register ("com/solvovia/calendarview/ui/MonthHeaderFooterBinder", DoNotGenerateAcw=true)]
	internal class IMonthHeaderFooterBinderInvoker : global::Java.Lang.Object, global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder {
		/// <summary>
		/// Metadata for the MonthHeaderFooterBinder interface type; its class handle, read through
		/// java_class_ref, is what Validate tests the incoming object against.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/ui/MonthHeaderFooterBinder", typeof (IMonthHeaderFooterBinderInvoker));
		static nint java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Per-instance global reference to the object's runtime class; it is the lookup target for
		/// both method IDs and the value of ThresholdClass, and it stays valid until Dispose zeroes
		/// it.
		/// </summary>
		nint class_ref;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Maps handle to its managed IMonthHeaderFooterBinder; transfer decides whether that
		/// reference passes to the returned object.
		/// </summary>
		public static new global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder> (handle, transfer);
		}

		/// <summary>
		/// Evaluated as the base constructor argument, so an object of the wrong Java type fails
		/// with InvalidCastException, including its class name, before the invoker holds the
		/// handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (global::System.String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.solvovia.calendarview.ui.MonthHeaderFooterBinder"));
			return handle;
		}

		/// <summary>
		/// The zero check plus reset makes repeated Dispose calls delete the class reference only
		/// once; base.Dispose then handles the object reference.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMonthHeaderFooterBinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference from GetObjectClass is local to this JNI frame; it is copied
			// into a global reference so later calls can use it, and the local copy is released
			// straight away.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the bind callback; being static, it stays reachable and is built
		/// only on the first request.
		/// </summary>
		static Delegate cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from the Register attribute on Bind; the runtime calls it when
		/// linking the Java bind method to managed code.
		/// </summary>
		static Delegate GetBind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_Handler ()
		{
			if (cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_ == null)
				cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_);
			return cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_;
		}

		/// <summary>
		/// Java-to-managed bind: resolves this, the container and the month from borrowed handles
		/// without taking ownership, then calls Bind on the managed implementation. The container
		/// is typed as Java.Lang.Object to match the interface.
		/// </summary>
		static void n_Bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_ (IntPtr jnienv, IntPtr native__this, IntPtr native_container, IntPtr native_month)
		{
			global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? container = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_container, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Solvovia.Calendarview.Model.CalendarMonth? month = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.CalendarMonth> (native_month, JniHandleOwnership.DoNotTransfer)!;
				__this.Bind (container, month);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for bind, zero until the first Bind call on this instance looks it up.
		/// </summary>
		IntPtr id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='MonthHeaderFooterBinder']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='com.solvovia.calendarview.ui.ViewContainer'] and parameter[2][@type='com.solvovia.calendarview.model.CalendarMonth']]"
		[global::Android.Runtime.Register ("bind", "(Lcom/solvovia/calendarview/ui/ViewContainer;Lcom/solvovia/calendarview/model/CalendarMonth;)V", "GetBind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_Handler:Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinderInvoker, CalendarView")]
		public unsafe void Bind (global::Java.Lang.Object container, global::Com.Solvovia.Calendarview.Model.CalendarMonth month)
		{
			if (id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_ == IntPtr.Zero)
				id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lcom/solvovia/calendarview/ui/ViewContainer;Lcom/solvovia/calendarview/model/CalendarMonth;)V");
			// Only container gets a fresh local reference, freed after CallVoidMethod; month
			// passes its own handle, or zero if null, so it needs no release.
			IntPtr native_container = JNIEnv.ToLocalJniHandle (container);
			JValue* __jargs = stackalloc JValue [2];
			__jargs [0] = new JValue (native_container);
			__jargs [1] = new JValue ((month == null) ? IntPtr.Zero : month.Handle);
			JNIEnv.CallVoidMethod  (Handle, id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_, __jargs);
			JNIEnv.DeleteLocalRef (native_container);
		}

		static Delegate cb_create_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the create callback delegate, building it on first use; the Register attribute
		/// on Create names this method.
		/// </summary>
		static Delegate GetCreate_Landroid_view_View_Handler ()
		{
			if (cb_create_Landroid_view_View_ == null)
				cb_create_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Landroid_view_View_);
			return cb_create_Landroid_view_View_;
		}

		/// <summary>
		/// Called from Java: runs the managed Create and turns its result into a new local
		/// reference that the Java caller receives.
		/// </summary>
		static IntPtr n_Create_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Create (view));
		}
#pragma warning restore 0169

		IntPtr id_create_Landroid_view_View_;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='MonthHeaderFooterBinder']/method[@name='create' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("create", "(Landroid/view/View;)Lcom/solvovia/calendarview/ui/ViewContainer;", "GetCreate_Landroid_view_View_Handler:Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinderInvoker, CalendarView")]
		public unsafe global::Java.Lang.Object? Create (global::Android.Views.View view)
		{
			if (id_create_Landroid_view_View_ == IntPtr.Zero)
				id_create_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "create", "(Landroid/view/View;)Lcom/solvovia/calendarview/ui/ViewContainer;");
			// One argument: view's existing handle, or zero when view is null, so no reference
			// needs freeing after the call.
			JValue* __jargs = stackalloc JValue [1];
			__jargs [0] = new JValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			// The result's local reference passes to the wrapper through TransferLocalRef, so this
			// method does not delete it; a zero result becomes null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_create_Landroid_view_View_, __jargs), JniHandleOwnership.TransferLocalRef);
		}

	}
}
