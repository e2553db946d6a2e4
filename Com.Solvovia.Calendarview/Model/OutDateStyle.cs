/*
 * Binds the Java OutDateStyle enum as an opaque type with no constants or methods exposed. Values
 * reach managed code only as references returned by Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='OutDateStyle']"
	[global::Android.Runtime.Register ("com/solvovia/calendarview/model/OutDateStyle", DoNotGenerateAcw=true)]
	public sealed class OutDateStyle : global::Java.Lang.Enum {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/model/OutDateStyle", typeof (OutDateStyle));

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
		/// Used only to wrap Java references; managed code cannot create a value.
		/// </summary>
		internal OutDateStyle (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
