/*
 * Binds the Java RenderSystem class as an opaque sealed type. It has no constructor or members
 * bound, so objects exist here only as wrapped Java references.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace NL.Daltevio.Konfetti.Emitters {

	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti.emitters']/class[@name='RenderSystem']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/emitters/RenderSystem", DoNotGenerateAcw=true)]
	public sealed class RenderSystem : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/emitters/RenderSystem", typeof (RenderSystem));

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
		/// Internal, because instances come only from wrapping references that Java returns.
		/// </summary>
		internal RenderSystem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
