/*
 * Binds the abstract Java Emitter class with no members of its own. It carries only the JNI
 * plumbing that lets derived bindings and references returned from Java be wrapped.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace NL.Daltevio.Konfetti.Emitters {

	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti.emitters']/class[@name='Emitter']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/emitters/Emitter", DoNotGenerateAcw=true)]
	public abstract class Emitter : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/emitters/Emitter", typeof (Emitter));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected so derived bindings can wrap an existing Java reference.
		/// </summary>
		protected Emitter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
