/*
 * Wraps a Java ParticleSystem so managed code can configure it and drive it. A system is
 * constructed from a view. Its setter-style methods (colors, shapes, sizes, direction, position,
 * speed, time to live, fade-out) each return a wrapped ParticleSystem, which lets calls chain. The
 * void methods Burst, Emitter and the stream calls pass their arguments on without a result, while
 * ActiveParticles and DoneEmitting return an int and a bool from the Java object. Array and list
 * arguments become temporary Java objects whose local references are released in finally blocks,
 * and Java-object arguments stay reachable until their call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util.Concurrent;
using NL.Daltevio.Konfetti.Emitters;
using NL.Daltevio.Konfetti.Modules;
using NL.Daltevio.Konfetti.Models;
namespace NL.Daltevio.Konfetti {
	/// <summary>
	/// Binds the existing Java class nl/daltevio/konfetti/ParticleSystem. DoNotGenerateAcw means no
	/// Java wrapper class is generated, so this type only mirrors the Java one.
	/// </summary>
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/ParticleSystem", DoNotGenerateAcw=true)]
	public sealed class ParticleSystem : global::Java.Lang.Object {
		/// <summary>
		/// One peer table shared by every ParticleSystem wrapper. Each __id string below is
		/// resolved through it by name and JNI signature.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/ParticleSystem", typeof (ParticleSystem));

		/// <summary>
		/// Handle of the Java class, taken from the shared peer table rather than stored per
		/// instance.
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
		/// Adopts an existing Java reference. Every chaining method below reaches this path when it
		/// wraps its result through GetObject.
		/// </summary>
		internal ParticleSystem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/field[@name='renderSystem']"
		[Register ("renderSystem")]
		public NL.Daltevio.Konfetti.Emitters.RenderSystem RenderSystem {
			get {
				// The id names the Java field renderSystem and its JNI type. Access goes straight
				// to the field, with no Java getter involved.
				const string __id = "renderSystem.Lnl/daltevio/konfetti/emitters/RenderSystem;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// The wrapper takes over the local reference returned by the field read, so
				// repeated reads do not accumulate references.
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.Emitters.RenderSystem> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "renderSystem.Lnl/daltevio/konfetti/emitters/RenderSystem;";
				// The value gets its own local reference for the field write. The finally block
				// deletes it even if SetValue throws, so repeated assignments leave no references
				// behind.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/constructor[@name='ParticleSystem' and count(parameter)=1 and parameter[1][@type='nl.daltevio.konfetti.KonfettiView']]"
		[Register (".ctor", "(Lnl/daltevio/konfetti/KonfettiView;)V", "")]
		public unsafe ParticleSystem (NL.Daltevio.Konfetti.KonfettiView konfettiView) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor taking the view and returning void.
			const string __id = "(Lnl/daltevio/konfetti/KonfettiView;)V";

			// A wrapper that already has a Java object attached skips creating another one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (konfettiView);
				// Creates the Java object for this runtime type, binds this wrapper to it with
				// SetHandle, then completes construction. SetHandle must come before
				// FinishCreateInstance, because the finish step receives this.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The view must stay reachable until both creation steps have used its handle.
				global::System.GC.KeepAlive (konfettiView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='activeParticles' and count(parameter)=0]"
		[Register ("activeParticles", "()I", "")]
		public unsafe int ActiveParticles ()
		{
			const string __id = "activeParticles.()I";
			try {
				// Signature ()I, so the Java int comes back directly, with nothing to wrap.
				int __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='addColors' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("addColors", "([I)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem AddColors (params int[] colors)
		{
			const string __id = "addColors.([I)Lnl/daltevio/konfetti/ParticleSystem;";
			// NewArray copies the managed ints into a new Java int[]. Because of params,
			// AddColors(a, b) passes a two-element array and AddColors() an empty one.
			IntPtr native_colors = JNIEnv.NewArray (colors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_colors);
				// The Java method returns a ParticleSystem, which is wrapped here so calls can
				// chain, e.g. new ParticleSystem(view).AddColors(a, b).SetSpeed(1f, 5f).
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy-back and release run only when colors is non-null. CopyArray writes the
				// Java array's elements back into colors, and then the temporary local reference
				// is deleted.
				if (colors != null) {
					JNIEnv.CopyArray (native_colors, colors);
					JNIEnv.DeleteLocalRef (native_colors);
				}
				global::System.GC.KeepAlive (colors);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='addColors' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Integer&gt;']]"
		[Register ("addColors", "(Ljava/util/List;)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem AddColors (global::System.Collections.Generic.IList<global::Java.Lang.Integer> colors)
		{
			const string __id = "addColors.(Ljava/util/List;)Lnl/daltevio/konfetti/ParticleSystem;";
			// The managed list is turned into a local reference to a Java list. Unlike the array
			// overload, nothing is copied back afterwards.
			IntPtr native_colors = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (colors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_colors);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleted unconditionally, whether or not the call succeeded, so the temporary
				// list reference never outlives the call.
				JNIEnv.DeleteLocalRef (native_colors);
				global::System.GC.KeepAlive (colors);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='addShapes' and count(parameter)=1 and parameter[1][@type='nl.daltevio.konfetti.models.Shape[]']]"
		[Register ("addShapes", "([Lnl/daltevio/konfetti/models/Shape;)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem AddShapes (params NL.Daltevio.Konfetti.Models.Shape[] shapes)
		{
			const string __id = "addShapes.([Lnl/daltevio/konfetti/models/Shape;)Lnl/daltevio/konfetti/ParticleSystem;";
			// Same array pattern as AddColors(int[]), but the temporary Java array holds the Shape
			// elements' Java objects instead of primitive ints.
			IntPtr native_shapes = JNIEnv.NewArray (shapes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_shapes);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// When shapes is non-null, the managed array is refreshed from the Java array's
				// elements and the temporary reference is then deleted.
				if (shapes != null) {
					JNIEnv.CopyArray (native_shapes, shapes);
					JNIEnv.DeleteLocalRef (native_shapes);
				}
				global::System.GC.KeepAlive (shapes);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='addSizes' and count(parameter)=1 and parameter[1][@type='nl.daltevio.konfetti.models.Size[]']]"
		[Register ("addSizes", "([Lnl/daltevio/konfetti/models/Size;)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem AddSizes (params NL.Daltevio.Konfetti.Models.Size[] possibleSizes)
		{
			const string __id = "addSizes.([Lnl/daltevio/konfetti/models/Size;)Lnl/daltevio/konfetti/ParticleSystem;";
			// Same pattern as AddShapes, applied to Size elements.
			IntPtr native_possibleSizes = JNIEnv.NewArray (possibleSizes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_possibleSizes);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The copy-back into possibleSizes and the release of the temporary array happen
				// only for a non-null array.
				if (possibleSizes != null) {
					JNIEnv.CopyArray (native_possibleSizes, possibleSizes);
					JNIEnv.DeleteLocalRef (native_possibleSizes);
				}
				global::System.GC.KeepAlive (possibleSizes);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='burst' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("burst", "(I)V", "")]
		public unsafe void Burst (int amount)
		{
			const string __id = "burst.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// amount goes over as a primitive Java int, per signature (I)V, and no result
				// comes back.
				__args [0] = new JniArgumentValue (amount);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='doneEmitting' and count(parameter)=0]"
		[Register ("doneEmitting", "()Z", "")]
		public unsafe bool DoneEmitting ()
		{
			const string __id = "doneEmitting.()Z";
			try {
				// Signature ()Z maps the Java boolean straight to a C# bool.
				bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='emitter' and count(parameter)=1 and parameter[1][@type='nl.daltevio.konfetti.emitters.Emitter']]"
		[Register ("emitter", "(Lnl/daltevio/konfetti/emitters/Emitter;)V", "")]
		public unsafe void Emitter (NL.Daltevio.Konfetti.Emitters.Emitter emitter)
		{
			const string __id = "emitter.(Lnl/daltevio/konfetti/emitters/Emitter;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The emitter is passed as a Java object reference.
				__args [0] = new JniArgumentValue (emitter);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed emitter wrapper alive until the Java call has returned.
				global::System.GC.KeepAlive (emitter);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setDirection' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setDirection", "(D)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetDirection (double degrees)
		{
			// Single-value overload: one angle in degrees goes over as a Java double, and the
			// returned ParticleSystem is wrapped for chaining.
			const string __id = "setDirection.(D)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (degrees);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setDirection' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[Register ("setDirection", "(DD)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetDirection (double minDegrees, double maxDegrees)
		{
			// Range overload. The two doubles fill slots 0 and 1 in the order of signature (DD),
			// so swapping the arguments swaps the minimum and maximum that Java receives.
			const string __id = "setDirection.(DD)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (minDegrees);
				__args [1] = new JniArgumentValue (maxDegrees);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setFadeOutEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setFadeOutEnabled", "(Z)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetFadeOutEnabled (bool fade)
		{
			const string __id = "setFadeOutEnabled.(Z)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (fade);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setPosition' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setPosition", "(FF)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetPosition (float x, float y)
		{
			// Two primitive floats, per signature (FF), fill slots 0 and 1 as x then y.
			const string __id = "setPosition.(FF)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setPosition' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='java.lang.Float'] and parameter[3][@type='float'] and parameter[4][@type='java.lang.Float']]"
		[Register ("setPosition", "(FLjava/lang/Float;FLjava/lang/Float;)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetPosition (float minX, global::Java.Lang.Float maxX, float minY, global::Java.Lang.Float maxY)
		{
			// Mixed signature: minX and minY are primitive floats, while maxX and maxY are boxed
			// java.lang.Float objects. A call looks like SetPosition(0f, new
			// Java.Lang.Float(100f), 0f, new Java.Lang.Float(50f)).
			const string __id = "setPosition.(FLjava/lang/Float;FLjava/lang/Float;)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (minX);
				__args [1] = new JniArgumentValue (maxX);
				__args [2] = new JniArgumentValue (minY);
				__args [3] = new JniArgumentValue (maxY);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the two boxed arguments are Java objects, so only they need to stay
				// reachable until the call has returned.
				global::System.GC.KeepAlive (maxX);
				global::System.GC.KeepAlive (maxY);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setSpeed' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setSpeed", "(F)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetSpeed (float speed)
		{
			// Single-speed overload: one float passed by value, with the result wrapped for
			// chaining.
			const string __id = "setSpeed.(F)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (speed);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setSpeed' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setSpeed", "(FF)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetSpeed (float minSpeed, float maxSpeed)
		{
			// Range overload: minSpeed and maxSpeed fill slots 0 and 1 in the order of signature
			// (FF).
			const string __id = "setSpeed.(FF)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (minSpeed);
				__args [1] = new JniArgumentValue (maxSpeed);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='setTimeToLive' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setTimeToLive", "(J)Lnl/daltevio/konfetti/ParticleSystem;", "")]
		public unsafe NL.Daltevio.Konfetti.ParticleSystem SetTimeToLive (long timeInMs)
		{
			// Signature (J): timeInMs is a 64-bit Java long, matching C# long, so the value passes
			// without narrowing.
			const string __id = "setTimeToLive.(J)Lnl/daltevio/konfetti/ParticleSystem;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timeInMs);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<NL.Daltevio.Konfetti.ParticleSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='stream' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Obsolete ("deprecated")]
		[Register ("stream", "(II)V", "")]
		public unsafe void Stream (int particlesPerSecond, int maxParticles)
		{
			// Marked Obsolete, so callers are flagged when they use it. This (II) overload and the
			// (IJ) one below differ only in their second parameter: Stream(30, 200) binds here
			// because both literals are int, while Stream(30, 2000L) binds to the long overload.
			const string __id = "stream.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (particlesPerSecond);
				__args [1] = new JniArgumentValue (maxParticles);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='stream' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Obsolete ("deprecated")]
		[Register ("stream", "(IJ)V", "")]
		public unsafe void Stream (int particlesPerSecond, long emittingTime)
		{
			// The second argument travels as a 64-bit Java long, per signature (IJ). The call is
			// void, so nothing is wrapped.
			const string __id = "stream.(IJ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (particlesPerSecond);
				__args [1] = new JniArgumentValue (emittingTime);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='streamFor' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("streamFor", "(IJ)V", "")]
		public unsafe void StreamFor (int particlesPerSecond, long emittingTime)
		{
			// Same (IJ) shape as the obsolete Stream(int, long), but not marked obsolete.
			// emittingTime is passed unchanged as a Java long.
			const string __id = "streamFor.(IJ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (particlesPerSecond);
				__args [1] = new JniArgumentValue (emittingTime);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti']/class[@name='ParticleSystem']/method[@name='streamMaxParticles' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("streamMaxParticles", "(II)V", "")]
		public unsafe void StreamMaxParticles (int particlesPerSecond, int maxParticles)
		{
			// Same (II) shape as the obsolete Stream(int, int), but not marked obsolete. Both
			// counts go over as primitive Java ints in the order given.
			const string __id = "streamMaxParticles.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (particlesPerSecond);
				__args [1] = new JniArgumentValue (maxParticles);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

	}
}
