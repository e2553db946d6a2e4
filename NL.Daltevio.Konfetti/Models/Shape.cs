/*
 * Binds the Java Shape class, whose two shared instances CIRCLE and RECT are exposed as static
 * properties. No constructor is bound, so these getters and wrapped references are the only ways
 * to obtain a Shape.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace NL.Daltevio.Konfetti.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='Shape']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/models/Shape", DoNotGenerateAcw=true)]
	public sealed class Shape : global::Java.Lang.Object {
		/// <summary>
		/// Lookup table used by both static getters to resolve the Java fields.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/models/Shape", typeof (Shape));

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
		/// Wraps a reference that Java already holds; managed code cannot create a Shape itself.
		/// </summary>
		internal Shape (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='Shape']/field[@name='CIRCLE']"
		[Register ("CIRCLE")]
		public static global::NL.Daltevio.Konfetti.Models.Shape Circle {
			get {
				const string __id = "CIRCLE.Lnl/daltevio/konfetti/models/Shape;";
				// Reads the Java static field on each access and wraps it, so callers get whatever
				// object Java holds in CIRCLE at that time.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::NL.Daltevio.Konfetti.Models.Shape> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='Shape']/field[@name='RECT']"
		[Register ("RECT")]
		public static global::NL.Daltevio.Konfetti.Models.Shape Rect {
			get {
				// Same lookup as Circle, but for the RECT field.
				const string __id = "RECT.Lnl/daltevio/konfetti/models/Shape;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::NL.Daltevio.Konfetti.Models.Shape> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
