/*
 * Binds the Java InDateStyle enum as an opaque type with no constants or methods bound. Values can
 * only come from Java as wrapped references.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='InDateStyle']"
	[global::Android.Runtime.Register ("com/solvovia/calendarview/model/InDateStyle", DoNotGenerateAcw=true)]
	public sealed class InDateStyle : global::Java.Lang.Enum {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/model/InDateStyle", typeof (InDateStyle));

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
		/// The only constructor; it wraps an existing Java reference for the runtime.
		/// </summary>
		internal InDateStyle (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
