/*
 * Wraps the Java class nl/daltevio/konfetti/models/LocationModule. It is built from a
 * java.util.Random and exposes x and y floats, along with BetweenX and BetweenY, which take a
 * float minimum and an optional boxed Float maximum. Each member forwards through the static
 * _members table, named by a method-name-plus-JNI-signature id, to a nonvirtual Java call on this
 * object's handle. Object arguments are passed as raw JNI handles, with a C# null sent as
 * IntPtr.Zero. The managed argument is kept alive until the Java call returns.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace NL.Daltevio.Konfetti.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/models/LocationModule", DoNotGenerateAcw=true)]
	public sealed class LocationModule : global::Java.Lang.Object {
		/// <summary>
		/// Shared by all LocationModule wrappers; it binds this managed type to the Java class path
		/// and resolves the methods named by the id strings below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/models/LocationModule", typeof (LocationModule));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members;}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java LocationModule; transfer decides whether the JNI reference
		/// becomes owned by this wrapper.
		/// </summary>
		internal LocationModule (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']/constructor[@name='LocationModule' and count(parameter)=1 and parameter[1][@type='java.util.Random']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/Random;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Interoperability", "CA1422", Justification = "Deprecated method being used as constructor.")]
		public unsafe LocationModule (global::Java.Util.Random random)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A wrapper that already has a handle returns early, so no second Java object is
			// created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null random is sent as IntPtr.Zero, which reaches Java as null. Otherwise the
				// handle is read through the Java.Lang.Object cast.
				__args [0] = new JniArgumentValue (random is null ? IntPtr.Zero : ((global::Java.Lang.Object) random).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Random;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Random;)V", this, __args);
			} finally {
				// KeepAlive in the finally block stops the Random wrapper from being collected,
				// and its handle released, while Java still uses the raw handle, even if creation
				// throws.
				global::System.GC.KeepAlive (random);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']/method[@name='betweenX' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='java.lang.Float']]"
		[global::Android.Runtime.Register ("betweenX", "(FLjava/lang/Float;)V", "")]
		public unsafe void BetweenX (float minX, global::Java.Lang.Float? maxX)
		{
			const string __id = "betweenX.(FLjava/lang/Float;)V";
			try {
				// Slot 0 carries the primitive float and slot 1 the object handle, matching
				// "(FLjava/lang/Float;)V".
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (minX);
				// maxX is a boxed java.lang.Float, so it travels as a handle. Passing null sends a
				// Java null for the second parameter.
				__args [1] = new JniArgumentValue (maxX == null ? IntPtr.Zero : ((global::Java.Lang.Object) maxX).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps maxX reachable until the Java call has returned, because only its raw
				// handle was passed.
				global::System.GC.KeepAlive (maxX);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']/method[@name='betweenY' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='java.lang.Float']]"
		[global::Android.Runtime.Register ("betweenY", "(FLjava/lang/Float;)V", "")]
		public unsafe void BetweenY (float minY, global::Java.Lang.Float? maxY)
		{
			const string __id = "betweenY.(FLjava/lang/Float;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (minY);
				// Same handling as BetweenX: a null maxY becomes IntPtr.Zero, and a non-null one
				// is passed by handle.
				__args [1] = new JniArgumentValue (maxY == null ? IntPtr.Zero : ((global::Java.Lang.Object) maxY).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps maxY reachable until the Java call has returned, because only its raw
				// handle was passed.
				global::System.GC.KeepAlive (maxY);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']/method[@name='getX' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getX", "()F", "")]
		public unsafe float GetX ()
		{
			const string __id = "getX.()F";
			try {
				// The Single invoke variant matches the F (float) return of "()F".
				var __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']/method[@name='getY' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getY", "()F", "")]
		public unsafe float GetY ()
		{
			const string __id = "getY.()F";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']/method[@name='setX' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("setX", "(F)V", "")]
		public unsafe void SetX (float x)
		{
			const string __id = "setX.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The float is passed by value as the one F argument, so nothing needs to be kept
				// alive afterwards.
				__args [0] = new JniArgumentValue (x);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='LocationModule']/method[@name='setY' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("setY", "(F)V", "")]
		public unsafe void SetY (float x)
		{
			// The parameter is named x, but its value is passed as the single float argument of
			// the Java method setY.
			const string __id = "setY.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (x);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

	}
}
