/*
 * Managed peer for the Java class com/solvovia/calendarview/ui/CalendarAdapterKt, which exposes no
 * callable members here. All its properties read from one shared JniPeerMembers instance, which
 * reports the Java class handle and the managed type to the Java.Lang.Object base.
 */
using Android.Runtime;

namespace Com.Solvovia.Calendarview.UI {
	/// <java-name>com/solvovia/calendarview/ui/CalendarAdapterKt</java-name>
	[global::Android.Runtime.Register ("com/solvovia/calendarview/ui/CalendarAdapterKt", DoNotGenerateAcw=true)]
	public sealed class CalendarAdapterKt : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/ui/CalendarAdapterKt", typeof (CalendarAdapterKt));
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
		/// Wraps a Java reference that already exists; transfer says whether this peer takes
		/// ownership of that reference.
		/// </summary>
		internal CalendarAdapterKt (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
