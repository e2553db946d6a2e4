/*
 * Exposes the three constants of the Java DayOwner enum, PREVIOUS_MONTH, THIS_MONTH and
 * NEXT_MONTH, as static properties. Each property reads the Java static field through _members and
 * wraps the result as a managed DayOwner. No constructor is bound, so these properties are the
 * only way to get a value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='DayOwner']"
	[global::Android.Runtime.Register ("com/solvovia/calendarview/model/DayOwner", DoNotGenerateAcw=true)]
	public sealed class DayOwner : global::Java.Lang.Enum {
		/// <summary>
		/// Lookup table shared by the three constant getters for resolving static fields by name
		/// and type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvovia/calendarview/model/DayOwner", typeof (DayOwner));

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
		/// Lets the runtime wrap enum values that Java returns, for example from
		/// CalendarDay.getOwner.
		/// </summary>
		internal DayOwner (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='DayOwner']/field[@name='PREVIOUS_MONTH']"
		[Register ("PREVIOUS_MONTH")]
		public static global::Com.Solvovia.Calendarview.Model.DayOwner PreviousMonth {
			get {
				const string __id = "PREVIOUS_MONTH.Lcom/solvovia/calendarview/model/DayOwner;";
				// Reads the Java static field on every access, because nothing is cached on the
				// managed side; GetObject then returns the managed peer for that constant.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.DayOwner> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='DayOwner']/field[@name='THIS_MONTH']"
		[Register ("THIS_MONTH")]
		public static global::Com.Solvovia.Calendarview.Model.DayOwner ThisMonth {
			get {
				const string __id = "THIS_MONTH.Lcom/solvovia/calendarview/model/DayOwner;";
				// Same lookup as PreviousMonth, but for the THIS_MONTH field.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.DayOwner> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendarview.model']/class[@name='DayOwner']/field[@name='NEXT_MONTH']"
		[Register ("NEXT_MONTH")]
		public static global::Com.Solvovia.Calendarview.Model.DayOwner NextMonth {
			get {
				const string __id = "NEXT_MONTH.Lcom/solvovia/calendarview/model/DayOwner;";
				// Same lookup as PreviousMonth, but for the NEXT_MONTH field.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.DayOwner> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
