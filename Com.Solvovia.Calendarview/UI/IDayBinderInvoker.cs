/*
 * Wraps a Java object that implements com.solvovia.calendarview.ui.DayBinder so managed code can
 * call it as IDayBinder, and supplies the callbacks through which Java calls into a managed
 * IDayBinder. Construction first checks that the handle is a DayBinder, then keeps a global
 * reference to the object's concrete class; the method IDs for bind and create are looked up
 * against that class on first use and cached per instance. Outgoing calls pack handles into a
 * stack-allocated JValue array and call through JNI. Incoming calls go through static n_ methods,
 * reached by delegates built on first request, which map handles back to managed objects and
 * forward to Bind or Create.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendarview.UI {
	/// <java-name>com/solvovia/calendarview/ui/DayBinder</java-name>
	[global::Android.Runtime.Register ("com/solvovia/calendarview/ui/DayBinder", DoNotGenerateAcw=true)]
	internal class IDayBinderInvoker : global::Java.Lang.Object, global::Com.Solvovia.Calendarview.UI.IDayBinder {
		/// <summary>
		/// Peer metadata for the DayBinder interface type itself; java_class_ref reads its class
		/// handle, which Validate uses for the instance check.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/ui/DayBinder", typeof (IDayBinderInvoker));
		static nint java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class rather than the interface; both
		/// method-ID lookups use it, ThresholdClass reports it, and Dispose sets it to zero.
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
		/// Returns the managed IDayBinder for handle; transfer tells whether the caller's reference
		/// is handed over to the returned peer.
		/// </summary>
		public static new global::Com.Solvovia.Calendarview.UI.IDayBinder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IDayBinder> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle to an object that is not a DayBinder
		/// throws InvalidCastException naming the object's real Java class before any peer is set
		/// up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (global::System.String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.solvovia.calendarview.ui.DayBinder"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference only while it is nonzero and then zeroes it, so a
		/// second Dispose does not delete it twice; the base then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDayBinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only in the current JNI frame, so it
			// is promoted to a global reference for the invoker's lifetime and the local one is
			// freed at once.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Built once and then reused for every request; the static field also keeps the delegate
		/// reachable after it has been handed to the runtime.
		/// </summary>
		static Delegate cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Bind; the runtime calls it to obtain the delegate
		/// that connects the Java bind method to a managed implementation.
		/// </summary>
		static Delegate GetBind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_Handler ()
		{
			if (cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_ == null)
				cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_);
			return cb_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_;
		}

		/// <summary>
		/// Entry point when Java calls bind on a managed IDayBinder. It finds the managed objects
		/// for this, container and day without taking ownership of the borrowed handles, then
		/// forwards them to Bind. The container arrives as a plain Java.Lang.Object, matching the
		/// interface signature.
		/// </summary>
		static void n_Bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_container, IntPtr native_day)
		{
			global::Com.Solvovia.Calendarview.UI.IDayBinder __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IDayBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? container = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_container, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Solvovia.Calendarview.Model.CalendarDay? day = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.CalendarDay> (native_day, JniHandleOwnership.DoNotTransfer)!;
				__this.Bind (container, day);
		}
#pragma warning restore 0169

		IntPtr id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='DayBinder']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='com.solvovia.calendarview.ui.ViewContainer'] and parameter[2][@type='com.solvovia.calendarview.model.CalendarDay']]"
		[global::Android.Runtime.Register ("bind", "(Lcom/solvovia/calendarview/ui/ViewContainer;Lcom/solvovia/calendarview/model/CalendarDay;)V", "GetBind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_Handler:Com.Solvovia.Calendarview.UI.IDayBinderInvoker, CalendarView")]
		public unsafe void Bind (global::Java.Lang.Object container, global::Com.Solvovia.Calendarview.Model.CalendarDay day)
		{
			// Looked up on the first call against the concrete class and reused afterwards on this
			// invoker.
			if (id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_ == IntPtr.Zero)
				id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lcom/solvovia/calendarview/ui/ViewContainer;Lcom/solvovia/calendarview/model/CalendarDay;)V");
			// container gets a new local reference that is deleted after the call; day's handle is
			// passed as-is, or zero when day is null, so nothing is released for it.
			IntPtr native_container = JNIEnv.ToLocalJniHandle (container);
			JValue* __jargs = stackalloc JValue [2];
			__jargs [0] = new JValue (native_container);
			__jargs [1] = new JValue ((day == null) ? IntPtr.Zero : day.Handle);
			JNIEnv.CallVoidMethod  (Handle, id_bind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_, __jargs);
			JNIEnv.DeleteLocalRef (native_container);
		}

		static Delegate cb_create_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetCreate_Landroid_view_View_Handler ()
		{
			if (cb_create_Landroid_view_View_ == null)
				cb_create_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Landroid_view_View_);
			return cb_create_Landroid_view_View_;
		}

		/// <summary>
		/// Java-to-managed path for create: calls the managed Create and returns its result as a
		/// new local reference for the Java caller.
		/// </summary>
		static IntPtr n_Create_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Solvovia.Calendarview.UI.IDayBinder __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IDayBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Create (view));
		}
#pragma warning restore 0169

		IntPtr id_create_Landroid_view_View_;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='DayBinder']/method[@name='create' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("create", "(Landroid/view/View;)Lcom/solvovia/calendarview/ui/ViewContainer;", "GetCreate_Landroid_view_View_Handler:Com.Solvovia.Calendarview.UI.IDayBinderInvoker, CalendarView")]
		public unsafe global::Java.Lang.Object? Create (global::Android.Views.View view)
		{
			if (id_create_Landroid_view_View_ == IntPtr.Zero)
				id_create_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "create", "(Landroid/view/View;)Lcom/solvovia/calendarview/ui/ViewContainer;");
			JValue* __jargs = stackalloc JValue [1];
			// view is passed by its handle, or zero when null; no new reference is made, so none
			// has to be freed afterwards.
			__jargs [0] = new JValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			// TransferLocalRef hands the returned local reference to the wrapper, so it is not
			// deleted here; a zero handle yields null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_create_Landroid_view_View_, __jargs), JniHandleOwnership.TransferLocalRef);
		}

	}
}
