/*
 * Binds the Java Vector class as an opaque sealed type with no constructor or members bound.
 * Instances appear only when Java hands one over.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace NL.Daltevio.Konfetti.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='Vector']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/models/Vector", DoNotGenerateAcw=true)]
	public sealed class Vector : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/models/Vector", typeof (Vector));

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
		/// Wraps a Java reference; this is the only way a Vector is obtained.
		/// </summary>
		internal Vector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
