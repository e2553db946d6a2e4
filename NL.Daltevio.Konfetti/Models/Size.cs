/*
 * Binds the Java Size class, built from a size in dp and a mass. The constructor creates the Java
 * object, and the managed side keeps only its handle. No getters are bound, so the values given
 * here cannot be read back through this type.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace NL.Daltevio.Konfetti.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='Size']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/models/Size", DoNotGenerateAcw=true)]
	public sealed class Size : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/models/Size", typeof (Size));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Size (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='Size']/constructor[@name='Size' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[Register (".ctor", "(IF)V", "")]
		public unsafe Size (int sizeInDp, float mass) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature: an int and then a float, returning void, matching sizeInDp and mass
			// in that order.
			const string __id = "(IF)V";

			// A set handle means the runtime is activating this peer for an existing Java object,
			// so constructing another one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Primitives are copied into the slots by value, so unlike object arguments there
				// is nothing to keep alive.
				__args [0] = new JniArgumentValue (sizeInDp);
				__args [1] = new JniArgumentValue (mass);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Adopts the new object's reference before FinishCreateInstance runs the Java
				// constructor, which needs the handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}
	}
}
