// Plain stand-in of the Java side of Android (no Java VM here): every Java.Lang.Object peer has a
// handle that maps back to it.
using System.Collections.Concurrent;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IDisposable, IJavaObject, Java.Interop.IJavaPeerable
    {
        private static readonly ConcurrentDictionary<IntPtr, Object> Peers = new();
        private static long lastHandle;

        public Object()
        {
            Attach();
        }

        /// <summary>
        /// A generated constructor passes no handle and then creates the Java object, whose
        /// handle it is given.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        internal static IntPtr NewHandle() => new(Interlocked.Increment(ref lastHandle));

        internal void Attach()
        {
            if (Handle == IntPtr.Zero)
                SetHandle(NewHandle(), JniHandleOwnership.DoNotTransfer);
        }

        public IntPtr Handle { get; private set; }

        /// <summary>
        /// Null in this stub, unlike the binding's Java.Lang.Object, which returns the peer members
        /// of its Java class; overrides may give their own.
        /// </summary>
        public virtual Java.Interop.JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return;
            Peers.TryRemove(Handle, out _);
            Handle = value;
            Peers[Handle] = this;
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class =>
            Peers.TryGetValue(handle, out var peer) ? peer as T : null;

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class =>
            GetObject<T>(handle, transfer);

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing) => Peers.TryRemove(Handle, out _);
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message)
        {
        }
    }

    public interface ICharSequence
    {
    }

    public abstract class Number : Object
    {
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Float")]
    public class Float(float value) : Number
    {
        public float FloatValue() => value;
    }

    [Register("java/lang/Double")]
    public class Double(double value) : Number
    {
        public double DoubleValue() => value;
    }

    [Register("java/lang/Boolean")]
    public class Boolean(bool value) : Object
    {
        public bool BooleanValue() => value;
    }

    [Register("java/lang/Integer")]
    public class Integer(int value) : Number
    {
        public int IntValue() => value;
    }

    public class Class : Object
    {
        public Type Type { get; private init; }

        public static Class FromType(Type type) => new() { Type = type };
    }
}

namespace Java.Util
{
    [Register("java/util/Random")]
    public class Random : Java.Lang.Object
    {
        internal Random(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public class Locale : Java.Lang.Object
    {
        public static Locale English { get; } = new("en");

        public Locale(string language)
        {
            Language = language;
        }

        public string Language { get; }

        public string DisplayName => new System.Globalization.CultureInfo(Language).DisplayName;

        public override string ToString() => Language;
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ExportAttribute : Attribute
    {
    }

    public interface IJavaPeerable
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class JavaTypeParametersAttribute(string[] typeParameters) : Attribute
    {
    }
}

namespace Android.Runtime
{
    public interface IJavaObject
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
    }

    [AttributeUsage(AttributeTargets.All)]
    public class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class RegisterAttribute(string name, string signature = null, string connector = null) : Attribute
    {
        public string Name { get; } = name;
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute
    {
    }

    public static class Extensions
    {
        /// <summary>
        /// A plain CLR cast here, which throws InvalidCastException when the object does not derive
        /// from TResult, unlike the binding's JavaCast, which can wrap the Java object in a new
        /// peer for an interface it implements.
        /// </summary>
        public static TResult JavaCast<TResult>(this Java.Lang.Object instance) where TResult : class => (TResult)(object)instance;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, whereas the binding's version wraps it so that
        /// exceptions thrown in it are marshalled across the JNI boundary.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }
}
