#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Solvovia.Calendarview {
	/// <summary>
	/// Binds this C# type to the Java class com/solvovia/calendarview/CalendarView;
	/// DoNotGenerateAcw=true tells the Android build not to emit a Java callable wrapper for it,
	/// because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendarview/CalendarView", DoNotGenerateAcw=true)]
	public class CalendarView : global::AndroidX.RecyclerView.Widget.RecyclerView {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/field[@name='DAY_SIZE_SQUARE']"
		[Register ("DAY_SIZE_SQUARE")]
		public const int DaySizeSquare = (int) -2147483648;

		/// <summary>
		/// One table per class holds the Java class reference and caches method IDs, looked up by
		/// the "name.signature" strings each member passes. All members below share it. A string
		/// that does not match a Java method exactly is only caught when that member is first
		/// called, not when this type loads.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/solvovia/calendarview/CalendarView", typeof (global::Com.Solvovia.Calendarview.CalendarView));

		/// <summary>
		/// Hides the base class's class_ref with the JNI handle of this Java class, taken from the
		/// shared table rather than looked up again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's table makes runtime code that works through an instance's peer
		/// members use CalendarView's Java class, not RecyclerView's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the same Java class handle as class_ref, so the base machinery that reads this
		/// value sees this binding's Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type recorded in the table (CalendarView); the base machinery
		/// compares an instance's actual type against it to tell this type from managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets the runtime wrap a Java CalendarView that already exists; transfer says whether
		/// this wrapper takes over the given JNI reference or leaves it to the caller.
		/// </summary>
		protected CalendarView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/constructor[@name='CalendarView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe CalendarView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero. A non-zero handle here means the runtime has
			// already bound a Java object to this wrapper, for example when Java code created it,
			// so a second Java object must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// One stack slot for the one parameter in the signature; stack memory is freed on
			// return and puts no load on the garbage collector.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null context is sent as a zero handle, which Java sees as null. The cast to
			// Java.Lang.Object reads its Handle, so a Context that is not a Java.Lang.Object would
			// throw InvalidCastException here.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Passing GetType() rather than the fixed type lets a managed subclass get an instance
			// of its own Java class instead of a plain CalendarView.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			// Binds the new Java object to this wrapper and hands it the JNI local reference,
			// which the handle logic then owns and releases. It comes before FinishCreateInstance
			// so the wrapper already holds the object while the Java constructor runs.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor with the same signature and argument block. Splitting
			// creation into start and finish calls is what lets the handle be bound between them.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			// Keeps context reachable until the JNI call is done. Without it the collector could
			// free the wrapper, and with it the Java reference, while the raw handle in __args is
			// still in use.
			GC.KeepAlive (context);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/constructor[@name='CalendarView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe CalendarView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// As in the one-argument constructor, a handle already bound by the runtime means no
			// new Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Two slots, in the order of the signature below: context first, then attrs.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A null attrs becomes a Java null; attrs is an interface, so it must be a
			// Java.Lang.Object for the cast to succeed.
			__args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// The signature string must list both parameter types in order; it picks this
			// two-argument Java constructor over the others.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			// Both reference arguments are kept alive past the constructor calls for the same
			// reason as in the first constructor.
			GC.KeepAlive (context);
			GC.KeepAlive (attrs);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/constructor[@name='CalendarView' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe CalendarView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the other public constructors when the runtime has already
			// attached a Java object.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// defStyleAttr is an int, passed by value, so unlike the two reference arguments it
			// needs no null check and no KeepAlive below.
			__args [2] = new JniArgumentValue (defStyleAttr);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			// Only context and attrs hold handles that the Java call read, so only those two are
			// kept alive.
			GC.KeepAlive (context);
			GC.KeepAlive (attrs);
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='dayBinder']"
		public unsafe global::Com.Solvovia.Calendarview.UI.IDayBinder DayBinder {
			// The getter calls getDayBinder with no arguments, so a null argument pointer is
			// passed.
			[Register ("getDayBinder", "()Lcom/solvovia/calendarview/ui/DayBinder;", "")] get {
				const string __id = "getDayBinder.()Lcom/solvovia/calendarview/ui/DayBinder;";
				// A nonvirtual call always runs CalendarView's own Java getDayBinder, never an
				// override in a Java subclass; the same holds for every call through
				// InstanceMethods in this class.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject returns the managed peer already tied to that Java object if there is
				// one, otherwise a new wrapper of the interface type, and releases the local
				// reference; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IDayBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// The setter wraps the binder's handle and calls setDayBinder; assigning null sends a
			// Java null.
			[Register ("setDayBinder", "(Lcom/solvovia/calendarview/ui/DayBinder;)V", "")] set {
				const string __id = "setDayBinder.(Lcom/solvovia/calendarview/ui/DayBinder;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The binder must be a Java.Lang.Object for the cast to work; a plain C# class
				// implementing only IDayBinder would fail here with InvalidCastException.
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// The Java side stores or uses the handle it receives; nothing is cached on the
				// managed side, so reading DayBinder again asks Java.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				// Holds value until setDayBinder has returned, so its Java reference cannot be
				// released in the middle of the call.
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='dayHeight']"
		public unsafe int DayHeight {
			// int results come straight back from JNI, so there is no reference to wrap or
			// release.
			[Register ("getDayHeight", "()I", "")] get {
				const string __id = "getDayHeight.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			// The setter sends the int unchanged; no range or sign check happens on this side, so
			// any limits are for the Java setter to enforce.
			[Register ("setDayHeight", "(I)V", "")] set {
				const string __id = "setDayHeight.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// JniArgumentValue carries the int as a JNI jint; no handle is involved, so no
				// KeepAlive follows.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='dayViewResource']"
		public unsafe int DayViewResource {
			// Same int getter and setter pattern as DayHeight, bound to getDayViewResource and
			// setDayViewResource.
			[Register ("getDayViewResource", "()I", "")] get {
				const string __id = "getDayViewResource.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setDayViewResource", "(I)V", "")] set {
				const string __id = "setDayViewResource.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='dayWidth']"
		public unsafe int DayWidth {
			// Same int pattern, bound to getDayWidth and setDayWidth; the value is read from Java
			// on every get and never cached here.
			[Register ("getDayWidth", "()I", "")] get {
				const string __id = "getDayWidth.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setDayWidth", "(I)V", "")] set {
				const string __id = "setDayWidth.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='hasBoundaries']"
		public unsafe bool HasBoundaries {
			// Booleans use the JNI type Z; the getter returns Java's boolean converted to a C#
			// bool.
			[Register ("getHasBoundaries", "()Z", "")] get {
				const string __id = "getHasBoundaries.()Z";
				// Nonvirtual dispatch, so a Java subclass overriding getHasBoundaries is not
				// consulted.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			// The setter packs the bool into one argument slot and calls setHasBoundaries.
			[Register ("setHasBoundaries", "(Z)V", "")] set {
				const string __id = "setHasBoundaries.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='inDateStyle']"
		public unsafe global::Com.Solvovia.Calendarview.Model.InDateStyle InDateStyle {
			// InDateStyle is a Java object type, so the getter wraps the returned handle instead
			// of returning a value type.
			[Register ("getInDateStyle", "()Lcom/solvovia/calendarview/model/InDateStyle;", "")] get {
				const string __id = "getInDateStyle.()Lcom/solvovia/calendarview/model/InDateStyle;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// A null from Java gives null here; otherwise the runtime's existing peer for that
				// Java object is reused when one exists.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.InDateStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// The setter sends the style's handle, or a Java null for null, then keeps value alive
			// until the call returns.
			[Register ("setInDateStyle", "(Lcom/solvovia/calendarview/model/InDateStyle;)V", "")] set {
				const string __id = "setInDateStyle.(Lcom/solvovia/calendarview/model/InDateStyle;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='maxRowCount']"
		public unsafe int MaxRowCount {
			// Same int pattern as DayHeight, bound to getMaxRowCount and setMaxRowCount; no bound
			// is checked before the value reaches Java.
			[Register ("getMaxRowCount", "()I", "")] get {
				const string __id = "getMaxRowCount.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMaxRowCount", "(I)V", "")] set {
				const string __id = "setMaxRowCount.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthFooterBinder']"
		public unsafe global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder MonthFooterBinder {
			// Uses the same binder interface type as MonthHeaderBinder but calls
			// getMonthFooterBinder and setMonthFooterBinder, so the two properties reach different
			// Java methods.
			[Register ("getMonthFooterBinder", "()Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;", "")] get {
				const string __id = "getMonthFooterBinder.()Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned handle is wrapped as IMonthHeaderFooterBinder, whichever concrete
				// Java class implements it.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// As with DayBinder, the value must be a Java.Lang.Object; null is sent as a Java
			// null.
			[Register ("setMonthFooterBinder", "(Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;)V", "")] set {
				const string __id = "setMonthFooterBinder.(Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthFooterResource']"
		public unsafe int MonthFooterResource {
			// Same int pattern, bound to getMonthFooterResource and setMonthFooterResource.
			[Register ("getMonthFooterResource", "()I", "")] get {
				const string __id = "getMonthFooterResource.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthFooterResource", "(I)V", "")] set {
				const string __id = "setMonthFooterResource.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthHeaderBinder']"
		public unsafe global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder MonthHeaderBinder {
			// Same shape as MonthFooterBinder, bound to getMonthHeaderBinder and
			// setMonthHeaderBinder.
			[Register ("getMonthHeaderBinder", "()Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;", "")] get {
				const string __id = "getMonthHeaderBinder.()Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Sends the header binder's handle, or null, and keeps the wrapper alive through the
			// call.
			[Register ("setMonthHeaderBinder", "(Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;)V", "")] set {
				const string __id = "setMonthHeaderBinder.(Lcom/solvovia/calendarview/ui/MonthHeaderFooterBinder;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthHeaderResource']"
		public unsafe int MonthHeaderResource {
			// Same int pattern, bound to getMonthHeaderResource and setMonthHeaderResource.
			[Register ("getMonthHeaderResource", "()I", "")] get {
				const string __id = "getMonthHeaderResource.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthHeaderResource", "(I)V", "")] set {
				const string __id = "setMonthHeaderResource.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthMarginBottom']"
		public unsafe int MonthMarginBottom {
			// The four month margin properties below share the int pattern; each reads and writes
			// only its own Java getter and setter.
			[Register ("getMonthMarginBottom", "()I", "")] get {
				const string __id = "getMonthMarginBottom.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthMarginBottom", "(I)V", "")] set {
				const string __id = "setMonthMarginBottom.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthMarginEnd']"
		public unsafe int MonthMarginEnd {
			// Bound to getMonthMarginEnd and setMonthMarginEnd; the int goes to Java unchanged.
			[Register ("getMonthMarginEnd", "()I", "")] get {
				const string __id = "getMonthMarginEnd.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthMarginEnd", "(I)V", "")] set {
				const string __id = "setMonthMarginEnd.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthMarginStart']"
		public unsafe int MonthMarginStart {
			// Bound to getMonthMarginStart and setMonthMarginStart.
			[Register ("getMonthMarginStart", "()I", "")] get {
				const string __id = "getMonthMarginStart.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthMarginStart", "(I)V", "")] set {
				const string __id = "setMonthMarginStart.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthMarginTop']"
		public unsafe int MonthMarginTop {
			// Bound to getMonthMarginTop and setMonthMarginTop.
			[Register ("getMonthMarginTop", "()I", "")] get {
				const string __id = "getMonthMarginTop.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthMarginTop", "(I)V", "")] set {
				const string __id = "setMonthMarginTop.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthPaddingBottom']"
		public unsafe int MonthPaddingBottom {
			// The four month padding properties follow the same int pattern as the margins, with
			// their own Java accessors.
			[Register ("getMonthPaddingBottom", "()I", "")] get {
				const string __id = "getMonthPaddingBottom.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthPaddingBottom", "(I)V", "")] set {
				const string __id = "setMonthPaddingBottom.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthPaddingEnd']"
		public unsafe int MonthPaddingEnd {
			// Bound to getMonthPaddingEnd and setMonthPaddingEnd.
			[Register ("getMonthPaddingEnd", "()I", "")] get {
				const string __id = "getMonthPaddingEnd.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthPaddingEnd", "(I)V", "")] set {
				const string __id = "setMonthPaddingEnd.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthPaddingStart']"
		public unsafe int MonthPaddingStart {
			// Bound to getMonthPaddingStart and setMonthPaddingStart.
			[Register ("getMonthPaddingStart", "()I", "")] get {
				const string __id = "getMonthPaddingStart.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthPaddingStart", "(I)V", "")] set {
				const string __id = "setMonthPaddingStart.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthPaddingTop']"
		public unsafe int MonthPaddingTop {
			// Bound to getMonthPaddingTop and setMonthPaddingTop.
			[Register ("getMonthPaddingTop", "()I", "")] get {
				const string __id = "getMonthPaddingTop.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setMonthPaddingTop", "(I)V", "")] set {
				const string __id = "setMonthPaddingTop.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthScrollListener']"
		public unsafe global::Kotlin.Jvm.Functions.IFunction1 MonthScrollListener {
			// The listener is typed as the Kotlin Function1 interface; reading it wraps whatever
			// Java object the Java getter returns.
			[Register ("getMonthScrollListener", "()Lkotlin/jvm/functions/Function1;", "")] get {
				const string __id = "getMonthScrollListener.()Lkotlin/jvm/functions/Function1;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject gives back an IFunction1 wrapper, or null when Java has no listener
				// set.
				return global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// To set a listener from C#, the value must be a Java.Lang.Object that implements
			// IFunction1; the cast below throws for any other object.
			[Register ("setMonthScrollListener", "(Lkotlin/jvm/functions/Function1;)V", "")] set {
				const string __id = "setMonthScrollListener.(Lkotlin/jvm/functions/Function1;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='monthViewClass']"
		public unsafe string MonthViewClass {
			// Strings are not Java.Lang.Object peers here; the getter converts the Java string to
			// a .NET string instead.
			[Register ("getMonthViewClass", "()Ljava/lang/String;", "")] get {
				const string __id = "getMonthViewClass.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString copies the Java characters into a new .NET string and releases the
				// local reference; a null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// The setter has to build a Java string first, because JNI cannot take a .NET string
			// directly.
			[Register ("setMonthViewClass", "(Ljava/lang/String;)V", "")] set {
				const string __id = "setMonthViewClass.(Ljava/lang/String;)V";
				// NewString makes a Java copy of value and returns a JNI local reference this
				// setter owns and must release.
				IntPtr native_value = JNIEnv.NewString (value);
				// The try/finally makes sure the local reference is released even when the Java
				// call throws, so repeated sets do not pile up local references.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting the local reference after the call is allowed because Java has
					// either finished with the string or kept its own reference to it.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='orientation']"
		public unsafe int Orientation {
			// Orientation is exposed as a raw int; this wrapper maps no named values and passes
			// any int straight to setOrientation.
			[Register ("getOrientation", "()I", "")] get {
				const string __id = "getOrientation.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setOrientation", "(I)V", "")] set {
				const string __id = "setOrientation.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='outDateStyle']"
		public unsafe global::Com.Solvovia.Calendarview.Model.OutDateStyle OutDateStyle {
			// Same object-typed pattern as InDateStyle, bound to getOutDateStyle and
			// setOutDateStyle.
			[Register ("getOutDateStyle", "()Lcom/solvovia/calendarview/model/OutDateStyle;", "")] get {
				const string __id = "getOutDateStyle.()Lcom/solvovia/calendarview/model/OutDateStyle;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.OutDateStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setOutDateStyle", "(Lcom/solvovia/calendarview/model/OutDateStyle;)V", "")] set {
				const string __id = "setOutDateStyle.(Lcom/solvovia/calendarview/model/OutDateStyle;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='scrollMode']"
		public unsafe global::Com.Solvovia.Calendarview.Model.ScrollMode ScrollMode {
			// Same object-typed pattern, bound to getScrollMode and setScrollMode; null is passed
			// through as a Java null.
			[Register ("getScrollMode", "()Lcom/solvovia/calendarview/model/ScrollMode;", "")] get {
				const string __id = "getScrollMode.()Lcom/solvovia/calendarview/model/ScrollMode;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.ScrollMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setScrollMode", "(Lcom/solvovia/calendarview/model/ScrollMode;)V", "")] set {
				const string __id = "setScrollMode.(Lcom/solvovia/calendarview/model/ScrollMode;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/property[@name='wrappedPageHeightAnimationDuration']"
		public unsafe int WrappedPageHeightAnimationDuration {
			// Same int pattern, bound to getWrappedPageHeightAnimationDuration and its setter; no
			// unit or range is enforced here.
			[Register ("getWrappedPageHeightAnimationDuration", "()I", "")] get {
				const string __id = "getWrappedPageHeightAnimationDuration.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[Register ("setWrappedPageHeightAnimationDuration", "(I)V", "")] set {
				const string __id = "setWrappedPageHeightAnimationDuration.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='findFirstVisibleDay' and count(parameter)=0]"
		[Register ("findFirstVisibleDay", "()Lcom/solvovia/calendarview/model/CalendarDay;", "")]
		public unsafe global::Com.Solvovia.Calendarview.Model.CalendarDay FindFirstVisibleDay ()
		{
			// The cached method ID is found by this name-and-signature string; it takes no
			// arguments and returns a CalendarDay.
			const string __id = "findFirstVisibleDay.()Lcom/solvovia/calendarview/model/CalendarDay;";
			// The call runs on the Java object behind this wrapper and returns a local reference,
			// or null.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// A null Java result becomes null here, so callers must handle null; otherwise a
			// CalendarDay wrapper is returned.
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.CalendarDay> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='findFirstVisibleMonth' and count(parameter)=0]"
		[Register ("findFirstVisibleMonth", "()Lcom/solvovia/calendarview/model/CalendarMonth;", "")]
		public unsafe global::Com.Solvovia.Calendarview.Model.CalendarMonth FindFirstVisibleMonth ()
		{
			// Same lookup pattern as FindFirstVisibleDay, returning a CalendarMonth wrapper or
			// null.
			const string __id = "findFirstVisibleMonth.()Lcom/solvovia/calendarview/model/CalendarMonth;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.CalendarMonth> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='findLastVisibleDay' and count(parameter)=0]"
		[Register ("findLastVisibleDay", "()Lcom/solvovia/calendarview/model/CalendarDay;", "")]
		public unsafe global::Com.Solvovia.Calendarview.Model.CalendarDay FindLastVisibleDay ()
		{
			// Same pattern, bound to findLastVisibleDay; the result is wrapped and its local
			// reference released.
			const string __id = "findLastVisibleDay.()Lcom/solvovia/calendarview/model/CalendarDay;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.CalendarDay> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='findLastVisibleMonth' and count(parameter)=0]"
		[Register ("findLastVisibleMonth", "()Lcom/solvovia/calendarview/model/CalendarMonth;", "")]
		public unsafe global::Com.Solvovia.Calendarview.Model.CalendarMonth FindLastVisibleMonth ()
		{
			// Same pattern, bound to findLastVisibleMonth; the result may be null.
			const string __id = "findLastVisibleMonth.()Lcom/solvovia/calendarview/model/CalendarMonth;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendarview.Model.CalendarMonth> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='notifyCalendarChanged' and count(parameter)=0]"
		[Register ("notifyCalendarChanged", "()V", "")]
		public unsafe void NotifyCalendarChanged ()
		{
			// Takes no arguments and returns nothing, so only the method ID and this instance are
			// needed.
			const string __id = "notifyCalendarChanged.()V";
			// A null argument block matches the ()V signature; any Java exception raised by the
			// call comes back to C# as an exception.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='notifyDateChanged' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("notifyDateChanged", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void NotifyDateChanged (global::Org.Threeten.BP.LocalDate date)
		{
			// The two NotifyDateChanged overloads share a Java name and are told apart only by the
			// signature string in __id.
			const string __id = "notifyDateChanged.(Lorg/threeten/bp/LocalDate;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null date is sent as a Java null; how that is handled is up to the Java method.
			__args [0] = new JniArgumentValue (date == null ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (date);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='notifyDateChanged' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='com.solvovia.calendarview.model.DayOwner']]"
		[Register ("notifyDateChanged", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V", "")]
		public unsafe void NotifyDateChanged (global::Org.Threeten.BP.LocalDate date, global::Com.Solvovia.Calendarview.Model.DayOwner owner)
		{
			// The signature adds a DayOwner parameter, so this string picks the two-argument Java
			// overload.
			const string __id = "notifyDateChanged.(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (date == null ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
			// owner is packed after date, matching the parameter order in the signature; swapping
			// the slots would pass the wrong types to Java.
			__args [1] = new JniArgumentValue (owner == null ? IntPtr.Zero : ((global::Java.Lang.Object) owner).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			// Both handles are kept alive until the Java call has returned.
			GC.KeepAlive (date);
			GC.KeepAlive (owner);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='notifyDayChanged' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendarview.model.CalendarDay']]"
		[Register ("notifyDayChanged", "(Lcom/solvovia/calendarview/model/CalendarDay;)V", "")]
		public unsafe void NotifyDayChanged (global::Com.Solvovia.Calendarview.Model.CalendarDay day)
		{
			// Passes a CalendarDay's handle to notifyDayChanged; null becomes a Java null.
			const string __id = "notifyDayChanged.(Lcom/solvovia/calendarview/model/CalendarDay;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (day == null ? IntPtr.Zero : ((global::Java.Lang.Object) day).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (day);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='notifyMonthChanged' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[Register ("notifyMonthChanged", "(Lorg/threeten/bp/YearMonth;)V", "")]
		public unsafe void NotifyMonthChanged (global::Org.Threeten.BP.YearMonth month)
		{
			// Passes a YearMonth's handle to notifyMonthChanged, with the same null and KeepAlive
			// handling as the other single-argument methods.
			const string __id = "notifyMonthChanged.(Lorg/threeten/bp/YearMonth;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (month == null ? IntPtr.Zero : ((global::Java.Lang.Object) month).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (month);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='scrollToDate' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("scrollToDate", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void ScrollToDate (global::Org.Threeten.BP.LocalDate date)
		{
			// Single-argument scrollToDate; its overload below adds a DayOwner and has its own
			// signature string.
			const string __id = "scrollToDate.(Lorg/threeten/bp/LocalDate;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (date == null ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (date);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='scrollToDate' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='com.solvovia.calendarview.model.DayOwner']]"
		[Register ("scrollToDate", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V", "")]
		public unsafe void ScrollToDate (global::Org.Threeten.BP.LocalDate date, global::Com.Solvovia.Calendarview.Model.DayOwner owner)
		{
			// Two-argument scrollToDate; the slots follow the signature order: date, then owner.
			const string __id = "scrollToDate.(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (date == null ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
			__args [1] = new JniArgumentValue (owner == null ? IntPtr.Zero : ((global::Java.Lang.Object) owner).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (date);
			GC.KeepAlive (owner);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='scrollToDay' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendarview.model.CalendarDay']]"
		[Register ("scrollToDay", "(Lcom/solvovia/calendarview/model/CalendarDay;)V", "")]
		public unsafe void ScrollToDay (global::Com.Solvovia.Calendarview.Model.CalendarDay day)
		{
			// Passes a CalendarDay to scrollToDay; the wrapper is kept alive until the call
			// returns.
			const string __id = "scrollToDay.(Lcom/solvovia/calendarview/model/CalendarDay;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (day == null ? IntPtr.Zero : ((global::Java.Lang.Object) day).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (day);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='scrollToMonth' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[Register ("scrollToMonth", "(Lorg/threeten/bp/YearMonth;)V", "")]
		public unsafe void ScrollToMonth (global::Org.Threeten.BP.YearMonth month)
		{
			// Passes a YearMonth to scrollToMonth with the usual null-to-zero conversion.
			const string __id = "scrollToMonth.(Lorg/threeten/bp/YearMonth;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (month == null ? IntPtr.Zero : ((global::Java.Lang.Object) month).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (month);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='setup' and count(parameter)=3 and parameter[1][@type='org.threeten.bp.YearMonth'] and parameter[2][@type='org.threeten.bp.YearMonth'] and parameter[3][@type='org.threeten.bp.DayOfWeek']]"
		[Register ("setup", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/DayOfWeek;)V", "")]
		public unsafe void Setup (global::Org.Threeten.BP.YearMonth startMonth, global::Org.Threeten.BP.YearMonth endMonth, global::Org.Threeten.BP.DayOfWeek firstDayOfWeek)
		{
			// Calls the Java setup method with two YearMonth values and a DayOfWeek, in that
			// order.
			const string __id = "setup.(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/DayOfWeek;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// Each of the three reference arguments is turned into its handle, or zero for null,
			// in signature order.
			__args [0] = new JniArgumentValue (startMonth == null ? IntPtr.Zero : ((global::Java.Lang.Object) startMonth).Handle);
			__args [1] = new JniArgumentValue (endMonth == null ? IntPtr.Zero : ((global::Java.Lang.Object) endMonth).Handle);
			__args [2] = new JniArgumentValue (firstDayOfWeek == null ? IntPtr.Zero : ((global::Java.Lang.Object) firstDayOfWeek).Handle);
			// This wrapper checks nothing about the arguments, such as whether startMonth comes
			// before endMonth; any such rule belongs to the Java method.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			// All three arguments are kept alive until after the call; KeepAlive calls placed
			// before it would not protect the handles while Java reads them.
			GC.KeepAlive (startMonth);
			GC.KeepAlive (endMonth);
			GC.KeepAlive (firstDayOfWeek);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='smoothScrollToDate' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void SmoothScrollToDate (global::Org.Threeten.BP.LocalDate date)
		{
			// Single-argument smoothScrollToDate, marshalled the same way as ScrollToDate but
			// bound to a different Java method.
			const string __id = "smoothScrollToDate.(Lorg/threeten/bp/LocalDate;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (date == null ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (date);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='smoothScrollToDate' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='com.solvovia.calendarview.model.DayOwner']]"
		[Register ("smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V", "")]
		public unsafe void SmoothScrollToDate (global::Org.Threeten.BP.LocalDate date, global::Com.Solvovia.Calendarview.Model.DayOwner owner)
		{
			// Two-argument smoothScrollToDate; date goes in slot 0 and owner in slot 1, as the
			// signature requires.
			const string __id = "smoothScrollToDate.(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendarview/model/DayOwner;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (date == null ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
			__args [1] = new JniArgumentValue (owner == null ? IntPtr.Zero : ((global::Java.Lang.Object) owner).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (date);
			GC.KeepAlive (owner);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='smoothScrollToDay' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendarview.model.CalendarDay']]"
		[Register ("smoothScrollToDay", "(Lcom/solvovia/calendarview/model/CalendarDay;)V", "")]
		public unsafe void SmoothScrollToDay (global::Com.Solvovia.Calendarview.Model.CalendarDay day)
		{
			// Passes a CalendarDay to smoothScrollToDay, keeping it alive through the call.
			const string __id = "smoothScrollToDay.(Lcom/solvovia/calendarview/model/CalendarDay;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (day == null ? IntPtr.Zero : ((global::Java.Lang.Object) day).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (day);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='smoothScrollToMonth' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[Register ("smoothScrollToMonth", "(Lorg/threeten/bp/YearMonth;)V", "")]
		public unsafe void SmoothScrollToMonth (global::Org.Threeten.BP.YearMonth month)
		{
			// Passes a YearMonth to smoothScrollToMonth.
			const string __id = "smoothScrollToMonth.(Lorg/threeten/bp/YearMonth;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (month == null ? IntPtr.Zero : ((global::Java.Lang.Object) month).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (month);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='updateEndMonth' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[Register ("updateEndMonth", "(Lorg/threeten/bp/YearMonth;)V", "")]
		public unsafe void UpdateEndMonth (global::Org.Threeten.BP.YearMonth endMonth)
		{
			// Sends only the new end month to updateEndMonth; no start month is passed from this
			// side.
			const string __id = "updateEndMonth.(Lorg/threeten/bp/YearMonth;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (endMonth == null ? IntPtr.Zero : ((global::Java.Lang.Object) endMonth).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (endMonth);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='updateMonthRange' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.YearMonth'] and parameter[2][@type='org.threeten.bp.YearMonth']]"
		[Register ("updateMonthRange", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)V", "")]
		public unsafe void UpdateMonthRange (global::Org.Threeten.BP.YearMonth startMonth, global::Org.Threeten.BP.YearMonth endMonth)
		{
			// Sends both months in one call to updateMonthRange, start first, then end, as the
			// signature lists them.
			const string __id = "updateMonthRange.(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (startMonth == null ? IntPtr.Zero : ((global::Java.Lang.Object) startMonth).Handle);
			__args [1] = new JniArgumentValue (endMonth == null ? IntPtr.Zero : ((global::Java.Lang.Object) endMonth).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (startMonth);
			GC.KeepAlive (endMonth);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview']/class[@name='CalendarView']/method[@name='updateStartMonth' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.YearMonth']]"
		[Register ("updateStartMonth", "(Lorg/threeten/bp/YearMonth;)V", "")]
		public unsafe void UpdateStartMonth (global::Org.Threeten.BP.YearMonth startMonth)
		{
			// Sends only the new start month to updateStartMonth, with the same null and KeepAlive
			// handling as UpdateEndMonth.
			const string __id = "updateStartMonth.(Lorg/threeten/bp/YearMonth;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (startMonth == null ? IntPtr.Zero : ((global::Java.Lang.Object) startMonth).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (startMonth);
		}

		/// <summary>
		/// Binds a nested C# class to the Java class CalendarView$Companion, again without a
		/// generated Java callable wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvovia/calendarview/CalendarView$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// The Companion has its own peer members table keyed to the nested Java class,
			/// separate from the outer class's table.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/solvovia/calendarview/CalendarView$Companion", typeof (global::Com.Solvovia.Calendarview.CalendarView.Companion));

			/// <summary>
			/// Hides the base class_ref with the Companion's own JNI class handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points peer-member lookups for Companion instances at the Companion's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the Companion's Java class and, below, its managed type to the base
			/// machinery, as the outer class does.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The only constructor is internal and wraps an existing Java reference, so code
			/// outside this assembly cannot create a Companion; it only gets one by wrapping a Java
			/// object that already exists.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
