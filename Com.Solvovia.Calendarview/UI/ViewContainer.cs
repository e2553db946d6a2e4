/*
 * Managed peer for the Java class ViewContainer, which is built from an Android View and returns
 * one through the View property. The public constructor creates a new Java object, while the
 * protected one wraps a reference that already exists. Both paths and the View getter use one
 * shared JniPeerMembers instance for their JNI calls.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview.UI {
	/// <java-name>com/solvovia/calendarview/ui/ViewContainer</java-name>
	[global::Android.Runtime.Register ("com/solvovia/calendarview/ui/ViewContainer", DoNotGenerateAcw=true)]
	public class ViewContainer : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/ui/ViewContainer", typeof (ViewContainer));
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
		/// Wraps an existing Java ViewContainer instead of creating one; transfer sets who owns the
		/// reference.
		/// </summary>
		protected ViewContainer (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/package[@name='com.solvovia.calendarview.ui']/class[@name='ViewContainer']/constructor[@name='ViewContainer' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe ViewContainer (global::Android.Views.View view)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set when this body runs, the Java object already exists, and
			// creating another would replace it, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((view == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				// Creation runs in steps: StartCreateInstance yields the new object's reference
				// for GetType(), SetHandle binds it to this peer and takes over the local
				// reference, and FinishCreateInstance completes construction with the same view
				// argument.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/View;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/view/View;)V", this, __args);
			} finally {
				// Only view's raw handle was passed, so view is kept reachable until all JNI calls
				// above have finished.
				global::System.GC.KeepAlive (view);
			}
		}

		public unsafe global::Android.Views.View View {
			// Metadata.xml XPath method reference: path="/package[@name='com.solvovia.calendarview.ui']/class[@name='ViewContainer']/method[@name='getView' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getView", "()Landroid/view/View;", "")]
			get {
				const string __id = "getView.()Landroid/view/View;";
				// Non-virtual call, so Java's ViewContainer.getView runs even for a subclass; the
				// returned local reference is owned by the wrapper through TransferLocalRef.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
