/*
 * Wraps the Java CalendarDay class through JNI so managed code can create one from a LocalDate and
 * a DayOwner and read back its date, day number and owner. Every member finds its Java counterpart
 * by a JNI signature string through the shared _members table and then converts the result. Ints
 * come back unchanged, while objects come back as managed peers built from the returned local
 * reference. The managed object holds only a handle, and all state lives in the Java instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarDay']"
	[global::Android.Runtime.Register ("com/solvovia/calendarview/model/CalendarDay", DoNotGenerateAcw=true)]
	public sealed class CalendarDay : global::Java.Lang.Object {
		/// <summary>
		/// One lookup table per type, bound to the Java class name; it caches method IDs, so each
		/// signature string is resolved once and reused on later calls.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/model/CalendarDay", typeof (CalendarDay));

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
		/// Used when the runtime wraps a Java reference that already exists, such as an object a
		/// getter returns; transfer says whether this peer takes over that reference.
		/// </summary>
		internal CalendarDay (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarDay']/constructor[@name='CalendarDay' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='com.solvovia.calendarview.model.DayOwner']]"
		[Register (".ctor", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V", "")]
		public unsafe CalendarDay (global::Org.Threeten.BP.LocalDate date, global::Com.Solvovia.Calendarview.Model.DayOwner owner) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V";

			// A handle is already set when the runtime is activating this peer for a Java object
			// it made itself, so a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (date);
				__args [1] = new JniArgumentValue (owner);
				// StartCreateInstance allocates the Java object and SetHandle adopts its local
				// reference. Only after that does FinishCreateInstance run the Java constructor
				// with this peer, so the handle has to be set first.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both argument peers reachable until the Java call returns, because only
				// their raw handles were copied into __args.
				global::System.GC.KeepAlive (date);
				global::System.GC.KeepAlive (owner);
			}
		}

		public unsafe global::Org.Threeten.BP.LocalDate Date {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarDay']/method[@name='getDate' and count(parameter)=0]"
			[Register ("getDate", "()Lorg/threeten/bp/LocalDate;", "")]
			get {
				const string __id = "getDate.()Lorg/threeten/bp/LocalDate;";
				// Nonvirtual call of getDate; the class is sealed, so no override exists to
				// dispatch to.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Threeten.BP.LocalDate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe int Day {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarDay']/method[@name='getDay' and count(parameter)=0]"
			[Register ("getDay", "()I", "")]
			get {
				const string __id = "getDay.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		public unsafe global::Com.Solvovia.Calendarview.Model.DayOwner Owner {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarDay']/method[@name='getOwner' and count(parameter)=0]"
			[Register ("getOwner", "()Lcom/solvovia/calendarview/model/DayOwner;", "")]
			get {
				const string __id = "getOwner.()Lcom/solvovia/calendarview/model/DayOwner;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.DayOwner> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
