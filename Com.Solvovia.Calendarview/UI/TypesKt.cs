/*
 * Managed peer for the Java class com/solvovia/calendarview/ui/TypesKt, which has no callable
 * members here. Its properties all return data from one static JniPeerMembers instance, reporting
 * the Java class handle and managed type to the base.
 */
using Android.Runtime;

namespace Com.Solvovia.Calendarview.UI {
	/// <java-name>com/solvovia/calendarview/ui/TypesKt</java-name>
	[global::Android.Runtime.Register ("com/solvovia/calendarview/ui/TypesKt", DoNotGenerateAcw=true)]
	public sealed class TypesKt : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/ui/TypesKt", typeof (TypesKt));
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
		/// Wraps an existing Java reference; transfer controls whether this object takes ownership
		/// of it.
		/// </summary>
		internal TypesKt (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
