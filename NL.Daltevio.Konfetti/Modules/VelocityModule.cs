/*
 * Wraps a Java VelocityModule object so managed code can read and set its angle and speed bounds,
 * and read its radian, speed, random source and velocity vector. Each accessor resolves a Java
 * method through the shared static _members table by method name and JNI signature, then calls it
 * on the Java object behind this wrapper. Object-valued results are wrapped by taking over the
 * local reference the call returns. Object-valued arguments stay reachable until the call has
 * returned. The public constructor creates a new Java object from a Random, while the internal one
 * adopts a reference that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util.Concurrent;
using NL.Daltevio.Konfetti.Emitters;
using NL.Daltevio.Konfetti.Modules;
using NL.Daltevio.Konfetti.Models;
namespace NL.Daltevio.Konfetti.Modules {
	/// <summary>
	/// Binds nl/daltevio/konfetti/modules/VelocityModule. Like ParticleSystem it is sealed, and
	/// every call below is non-virtual.
	/// </summary>
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/modules/VelocityModule", DoNotGenerateAcw=true)]
	public sealed class VelocityModule : global::Java.Lang.Object {
		/// <summary>
		/// Static, so every VelocityModule wrapper shares one class lookup. The class name here
		/// must stay in step with the Register attribute above, since both name the same Java
		/// class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/modules/VelocityModule", typeof (VelocityModule));

		/// <summary>
		/// Handle of the Java class object, read from the shared peer table on each access rather
		/// than stored per instance.
		/// </summary>
		internal static global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's Java class and managed type to
		/// the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java object, as happens when a returned Java reference is wrapped
		/// through GetObject. The transfer argument says whether the wrapper takes over that
		/// reference.
		/// </summary>
		internal VelocityModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getMaxAngle' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double MaxAngle {
			[Register ("getMaxAngle", "()Ljava/lang/Double;", "")] get {
				// The id is the Java method name plus its JNI signature. Here ()Ljava/lang/Double;
				// means no arguments and a boxed java.lang.Double result, which is why the
				// property type is Java.Lang.Double rather than double.
				const string __id = "getMaxAngle.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the new wrapper,
					// which releases it, so repeated reads do not pile up local references.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMaxAngle", "(Ljava/lang/Double;)V", "")] set {
				const string __id = "setMaxAngle.(Ljava/lang/Double;)V";
				try {
					// One JNI argument slot allocated on the stack; stackalloc is why the property
					// is marked unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed Double wrapper reachable until the JNI call has returned,
					// so it cannot be collected while Java still uses its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getMaxSpeed' and count(parameter)=0]"
		public unsafe global::Java.Lang.Float MaxSpeed {
			[Register ("getMaxSpeed", "()Ljava/lang/Float;", "")] get {
				// Same pattern as MaxAngle, but the signature names a boxed java.lang.Float, so
				// the property is typed Java.Lang.Float.
				const string __id = "getMaxSpeed.()Ljava/lang/Float;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMaxSpeed", "(Ljava/lang/Float;)V", "")] set {
				const string __id = "setMaxSpeed.(Ljava/lang/Float;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getMinAngle' and count(parameter)=0]"
		public unsafe double MinAngle {
			[Register ("getMinAngle", "()D", "")] get {
				const string __id = "getMinAngle.()D";
				try {
					// Signature ()D returns a primitive double, so the value comes back directly,
					// with no reference to wrap or release.
					double __rm = _members.InstanceMethods.InvokeNonvirtualDoubleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setMinAngle", "(D)V", "")] set {
				const string __id = "setMinAngle.(D)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A primitive double is copied into the slot by value, so unlike the MaxAngle
					// setter nothing has to be kept alive afterwards.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getMinSpeed' and count(parameter)=0]"
		public unsafe float MinSpeed {
			[Register ("getMinSpeed", "()F", "")] get {
				const string __id = "getMinSpeed.()F";
				try {
					// Signature ()F maps the Java float straight to a C# float.
					float __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setMinSpeed", "(F)V", "")] set {
				const string __id = "setMinSpeed.(F)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getRadian' and count(parameter)=0]"
		public unsafe double Radian {
			// Only a getter is bound, so Radian can be read but not assigned from C#.
			[Register ("getRadian", "()D", "")] get {
				const string __id = "getRadian.()D";
				try {
					double __rm = _members.InstanceMethods.InvokeNonvirtualDoubleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getRandom' and count(parameter)=0]"
		public unsafe global::Java.Util.Random Random {
			[Register ("getRandom", "()Ljava/util/Random;", "")] get {
				const string __id = "getRandom.()Ljava/util/Random;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The returned java.util.Random is wrapped the same way as the other object
					// results.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Random> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getSpeed' and count(parameter)=0]"
		public unsafe float Speed {
			[Register ("getSpeed", "()F", "")] get {
				const string __id = "getSpeed.()F";
				try {
					float __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/method[@name='getVelocity' and count(parameter)=0]"
		public unsafe NL.Daltevio.Konfetti.Models.Vector Velocity {
			[Register ("getVelocity", "()Lnl/daltevio/konfetti/models/Vector;", "")] get {
				const string __id = "getVelocity.()Lnl/daltevio/konfetti/models/Vector;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Velocity is read-only here and comes back as a wrapped Vector object.
					return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.Models.Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='nl.daltevio.konfetti.modules']/class[@name='VelocityModule']/constructor[@name='VelocityModule' and count(parameter)=1 and parameter[1][@type='java.util.Random']]"
		[Register (".ctor", "(Ljava/util/Random;)V", "")]
		public unsafe VelocityModule (global::Java.Util.Random random) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI signature of the Java constructor that takes one java.util.Random and
			// returns void.
			const string __id = "(Ljava/util/Random;)V";

			// If a Java object is already attached to this wrapper, the constructor stops here so
			// it does not create a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (random);
				// StartCreateInstance creates the Java object for this wrapper's runtime type, and
				// SetHandle attaches it, taking over the local reference. FinishCreateInstance
				// then completes construction with the same arguments. SetHandle has to sit
				// between the two so the finish step sees this wrapper already bound.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps random reachable until both creation steps have used its handle.
				global::System.GC.KeepAlive (random);
			}
		}

	}
}
