/*
 * Wraps the Java class nl/daltevio/konfetti/models/ConfettiConfig so managed code can create one
 * and read or change its boolean and long values. Every member forwards to a Java method through
 * the static _members table. It names that method with a string made of the Java method name plus
 * its JNI signature, and invokes it nonvirtually on this object's handle. A constructor must first
 * create the Java object and bind its handle to this wrapper, because the properties, Component1,
 * Component2 and Copy all pass this as the call target.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace NL.Daltevio.Konfetti.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']"
	[global::Android.Runtime.Register ("nl/daltevio/konfetti/models/ConfettiConfig", DoNotGenerateAcw=true)]
	public sealed class ConfettiConfig : global::Java.Lang.Object {
		/// <summary>
		/// Shared by all ConfettiConfig wrappers: it ties the Java class path to this managed type
		/// and resolves the instance methods named by the id strings below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("nl/daltevio/konfetti/models/ConfettiConfig", typeof (ConfettiConfig));

		/// <summary>
		/// Returns the JNI class handle held by _members; new hides the base member of the same
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members;}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given JNI reference or leaves it with the caller.
		/// </summary>
		internal ConfettiConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/constructor[@name='ConfettiConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Interoperability", "CA1422", Justification = "Deprecated method being used as constructor.")]
		public unsafe ConfettiConfig ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A wrapper that already holds a handle returns here, so a second Java object is never
			// created for it.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// The Java object is created with the no-argument "()V" constructor, and SetHandle
				// must run before FinishCreateInstance so the finishing step has this wrapper
				// bound to the new reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/constructor[@name='ConfettiConfig' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(ZJ)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Interoperability", "CA1422", Justification = "Deprecated method being used as constructor.")]
		public unsafe ConfettiConfig (bool fadeOut, long timeToLive)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// The stack buffer holds the arguments in signature order: slot 0 is the Z
				// (boolean) fadeOut and slot 1 is the J (long) timeToLive, matching "(ZJ)V".
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (fadeOut);
				__args [1] = new JniArgumentValue (timeToLive);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ZJ)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ZJ)V", this, __args);
			} finally {
			}
		}

		public unsafe bool FadeOut {
			// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/method[@name='getFadeOut' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFadeOut", "()Z", "")]
			get {
				// "()Z" means no arguments and a boolean result, which is why the boolean invoke
				// variant is used.
				const string __id = "getFadeOut.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/method[@name='setFadeOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setFadeOut", "(Z)V", "")]
			set {
				// The setter sends value as the single Z argument and expects no result, per
				// "(Z)V".
				const string __id = "setFadeOut.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		public unsafe long TimeToLive {
			// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/method[@name='getTimeToLive' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTimeToLive", "()J", "")]
			get {
				const string __id = "getTimeToLive.()J";
				try {
					// The Int64 invoke variant matches the J (long) return type in "()J".
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/method[@name='setTimeToLive' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("setTimeToLive", "(J)V", "")]
			set {
				const string __id = "setTimeToLive.(J)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Z", "")]
		public unsafe bool Component1 ()
		{
			// Invokes the Java method component1 with no arguments and returns its boolean result
			// unchanged.
			const string __id = "component1.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()J", "")]
		public unsafe long Component2 ()
		{
			// Invokes the Java method component2 with no arguments and returns its long result.
			const string __id = "component2.()J";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='nl.daltevio.konfetti.models']/class[@name='ConfettiConfig']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("copy", "(ZJ)Lnl/daltevio/konfetti/models/ConfettiConfig;", "")]
		public unsafe global::NL.Daltevio.Konfetti.Models.ConfettiConfig Copy (bool fadeOut, long timeToLive)
		{
			const string __id = "copy.(ZJ)Lnl/daltevio/konfetti/models/ConfettiConfig;";
			try {
				// Arguments follow the "(ZJ)" part of the signature: the boolean first, then the
				// long.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (fadeOut);
				__args [1] = new JniArgumentValue (timeToLive);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The Java result arrives as a local reference; GetObject takes ownership of it
				// through TransferLocalRef and returns it as a ConfettiConfig wrapper.
				return global::Java.Lang.Object.GetObject<global::NL.Daltevio.Konfetti.Models.ConfettiConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
