/*
 * Wraps the Java CalendarMonth class so managed code can build one from a YearMonth and read its
 * year, month and YearMonth. Each getter calls the Java method named in its signature string
 * through _members. Int results are returned directly, and the YearMonth is wrapped as a managed
 * peer that owns the returned reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarMonth']"
	[global::Android.Runtime.Register ("com/solvovia/calendarview/model/CalendarMonth", DoNotGenerateAcw=true)]
	public sealed class CalendarMonth : global::Java.Lang.Object {
		/// <summary>
		/// Shared lookup table for this class; getters resolve their Java methods through it by
		/// signature.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/model/CalendarMonth", typeof (CalendarMonth));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal CalendarMonth (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarMonth']/constructor[@name='CalendarMonth' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[Register (".ctor", "(Lorg/threeten/bp/YearMonth;)V", "")]
		public unsafe CalendarMonth (global::Org.Threeten.BP.YearMonth yearMonth) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lorg/threeten/bp/YearMonth;)V";

			// Skips creation when the runtime has already attached a Java object to this peer, so
			// only one Java instance backs it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (yearMonth);
				// The order matters: the Java object is allocated, its reference is adopted by
				// SetHandle, and only then is the Java constructor run with yearMonth.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Holds yearMonth alive until the Java constructor has used its handle.
				global::System.GC.KeepAlive (yearMonth);
			}
		}

		public unsafe int Month {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarMonth']/method[@name='getMonth' and count(parameter)=0]"
			[Register ("getMonth", "()I", "")]
			get {
				const string __id = "getMonth.()I";
				// Plain int from Java, so no wrapping or ownership transfer is needed.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		public unsafe int Year {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarMonth']/method[@name='getYear' and count(parameter)=0]"
			[Register ("getYear", "()I", "")]
			get {
				const string __id = "getYear.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		public unsafe global::Org.Threeten.BP.YearMonth YearMonth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='CalendarMonth']/method[@name='getYearMonth' and count(parameter)=0]"
			[Register ("getYearMonth", "()Lorg/threeten/bp/YearMonth;", "")]
			get {
				const string __id = "getYearMonth.()Lorg/threeten/bp/YearMonth;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the new peer take over the local reference; a null Java
				// result gives null.
				return global::Java.Lang.Object.GetObject<global::Org.Threeten.BP.YearMonth> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
