// Plain stand-in of the Java VM behind the generated bindings (no Java here): each Java object
// is its managed peer, found by its handle. A call through JniPeerMembers or JNIEnv does nothing;
// one that returns an object gives a new peer of the declared Java type (so chained builder calls
// go on), the others give default values.
using System.Collections.Concurrent;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    public struct JniObjectReference(IntPtr handle)
    {
        public IntPtr Handle { get; } = handle;
    }

    /// <summary>
    /// One argument of a call: a number or an object's handle.
    /// </summary>
    public struct JniArgumentValue
    {
        public long Integral;
        public double Real;
        public IntPtr Handle;

        public JniArgumentValue(bool value) => Integral = value ? 1 : 0;
        public JniArgumentValue(int value) => Integral = value;
        public JniArgumentValue(long value) => Integral = value;
        public JniArgumentValue(float value) => Real = value;
        public JniArgumentValue(double value) => Real = value;
        public JniArgumentValue(IntPtr value) => Handle = value;
        public JniArgumentValue(Java.Lang.Object value) => Handle = value?.Handle ?? IntPtr.Zero;
    }

    public class JniType(string name)
    {
        public string Name { get; } = name;
        public JniObjectReference PeerReference { get; } = new(Java.Lang.Class.FromType(typeof(object)).Handle);
    }

    public class JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
    {
        private static readonly ConcurrentDictionary<string, Type> Types = new();

        public JniType JniPeerType { get; } = new(jniPeerTypeName);
        public Type ManagedPeerType { get; } = managedPeerType;
        public JniInstanceMethods InstanceMethods { get; } = new();
        public JniInstanceFields InstanceFields { get; } = new();
        public JniStaticFields StaticFields { get; } = new();

        /// <summary>
        /// A new peer of the Java type a member's signature ends in, or none.
        /// </summary>
        internal static JniObjectReference NewPeer(string encodedMember)
        {
            var signature = encodedMember.Substring(encodedMember.IndexOf(')') + 1);
            if (signature.IndexOf(')') < 0 && encodedMember.IndexOf('(') < 0)
                signature = encodedMember.Substring(encodedMember.IndexOf('.') + 1);
            if (!signature.StartsWith('L'))
                return default;
            var type = Types.GetOrAdd(signature.Substring(1).TrimEnd(';'), name => AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes())
                .FirstOrDefault(x => !x.IsAbstract && x.GetCustomAttribute<RegisterAttribute>(false)?.Name == name));
            var peer = type?.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, [typeof(IntPtr), typeof(JniHandleOwnership)]) is { } constructor
                ? (Java.Lang.Object)constructor.Invoke([IntPtr.Zero, JniHandleOwnership.DoNotTransfer])
                : null;
            return new JniObjectReference(peer?.Handle ?? IntPtr.Zero);
        }
    }

    public unsafe class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;

        public void FinishCreateInstance(string constructorSignature, Java.Lang.Object self, JniArgumentValue* parameters)
        {
        }

        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.NewPeer(encodedMember);

        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.NewPeer(encodedMember);

        public void InvokeNonvirtualVoidMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
        {
        }

        public bool InvokeNonvirtualBooleanMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => false;

        public int InvokeNonvirtualInt32Method(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => 0;

        public long InvokeNonvirtualInt64Method(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => 0;

        public float InvokeNonvirtualSingleMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => 0;

        public double InvokeNonvirtualDoubleMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => 0;
    }

    public class JniInstanceFields
    {
        public JniObjectReference GetObjectValue(string encodedMember, Java.Lang.Object self) => JniPeerMembers.NewPeer(encodedMember);

        public void SetValue(string encodedMember, Java.Lang.Object self, JniObjectReference value)
        {
        }
    }
}

namespace Java.Interop
{
    public class JniStaticFields
    {
        public JniObjectReference GetObjectValue(string encodedMember) => JniPeerMembers.NewPeer(encodedMember);
    }
}

namespace Android.Runtime
{
    public class XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : Java.Interop.JniPeerMembers(jniPeerTypeName, managedPeerType)
    {
    }

    /// <summary>
    /// Arrays and lists handed to Java are peers of their own.
    /// </summary>
    public static class JNIEnv
    {
        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : new JavaArray(array).Handle;

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
        }

        public static IntPtr ToLocalJniHandle(Java.Lang.Object value) => value?.Handle ?? IntPtr.Zero;

        public static void DeleteLocalRef(IntPtr handle)
        {
        }

        private class JavaArray(Array array) : Java.Lang.Object
        {
            public Array Array { get; } = array;
        }
    }

    public class JavaList<T>(IEnumerable<T> items) : Java.Lang.Object
    {
        public List<T> Items { get; } = items?.ToList() ?? new();

        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : new JavaList<T>(items).Handle;
    }
}

namespace Java.Util.Concurrent
{
    public class TimeUnit : Java.Lang.Object
    {
    }
}
