/*
 * Binds the Java KonfettiView, an Android View, so it can be inflated from layout XML and asked to
 * build a ParticleSystem. The constructor passes context and attributes straight to the View base.
 * Build calls the Java build method and wraps the object it returns.
 */
#pragma warning disable 1591
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace NL.Daltevio.Konfetti {

	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='KonfettiView']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/KonfettiView", DoNotGenerateAcw=true)]
	public partial class KonfettiView : global::Android.Views.View {
		/// <summary>
		/// Lookup table through which Build resolves the Java method by its signature.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/KonfettiView", typeof (KonfettiView));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='KonfettiView']/constructor[@name='KonfettiView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public KonfettiView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='KonfettiView']/method[@name='build' and count(parameter)=0]"
		[Register ("build", "()Lnl/daltevio/konfetti/ParticleSystem;", "GetBuildHandler")]
		public virtual unsafe global::NL.Daltevio.Konfetti.ParticleSystem Build ()
		{
			// JNI signature of build: no arguments, and it returns a ParticleSystem.
			const string __id = "build.()Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				// Virtual call, since the class is not sealed, so an override of build on the Java
				// side is used.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The new peer takes over the returned local reference; a null result gives null.
				return global::Java.Lang.Object.GetObject<global::NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
