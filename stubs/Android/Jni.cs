// Plain stand-in of the Java VM behind the generated bindings (no Java here): each Java object
// is its managed peer, found by its handle. A call through JniPeerMembers or JNIEnv goes to the
// replacement of that Java class where stubs/ hold one ([JavaClass]); otherwise it does nothing,
// and one that returns an object gives a new peer of the declared Java type (so chained builder
// calls go on), the others default values. A static field holds one object.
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

    /// <summary>
    /// Marks the replacement of a Java class: the calls of that class come to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class JavaClassAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    /// <summary>
    /// The replacement of a Java class. Members come as "name.(signature)", arguments decoded
    /// (numbers, and peers for objects); self is null for static members.
    /// </summary>
    public abstract class JavaClass
    {
        private static readonly ConcurrentDictionary<string, JavaClass> Classes = new();

        public virtual void Construct(Java.Lang.Object self, string signature, object[] args)
        {
        }

        public abstract object Invoke(Java.Lang.Object self, string member, object[] args);

        /// <summary>
        /// The user's swipe over a view of this class, pages on (negative: back), as the Java
        /// view's own touch handling takes it; false where the class doesn't scroll.
        /// </summary>
        public virtual bool Swipe(Java.Lang.Object self, int pages) => false;

        /// <summary>
        /// The replacements ship beside the app as *.Java.dll, as a library's Java classes ship in
        /// the app's package.
        /// </summary>
        internal static JavaClass Find(string name) => Classes.GetOrAdd(name, x =>
        {
            var type = Directory.GetFiles(AppContext.BaseDirectory, "*.Java.dll").Select(Assembly.LoadFrom)
                .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.GetCustomAttribute<JavaClassAttribute>()?.Name == x);
            return type == null ? null : (JavaClass)Activator.CreateInstance(type);
        });

        internal static unsafe object[] Decode(string signature, JniArgumentValue* args)
        {
            var values = new List<object>();
            var parameters = signature.Substring(signature.IndexOf('(') + 1, signature.IndexOf(')') - signature.IndexOf('(') - 1);
            for (var i = 0; i < parameters.Length; i++)
            {
                var arg = args[values.Count];
                switch (parameters[i])
                {
                    case 'Z': values.Add(arg.Integral != 0); break;
                    case 'I': values.Add((int)arg.Integral); break;
                    case 'J': values.Add(arg.Integral); break;
                    case 'F': values.Add((float)arg.Real); break;
                    case 'D': values.Add(arg.Real); break;
                    default:
                        while (parameters[i] == '[')
                            i++;
                        if (parameters[i] == 'L')
                            i = parameters.IndexOf(';', i);
                        values.Add(Java.Lang.Object.GetObject<Java.Lang.Object>(arg.Handle, JniHandleOwnership.DoNotTransfer));
                        break;
                }
            }
            return values.ToArray();
        }
    }

    public class JniType(string name)
    {
        public string Name { get; } = name;
        public JniObjectReference PeerReference { get; } = new(Java.Lang.Class.FromType(typeof(object)).Handle);
    }

    public class JniPeerMembers
    {
        private static readonly ConcurrentDictionary<string, Type> Types = new();

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
            InstanceMethods = new(this);
            StaticMethods = new(this);
            StaticFields = new(this);
        }

        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniInstanceFields InstanceFields { get; } = new();
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        internal JavaClass Replacement => JavaClass.Find(JniPeerType.Name);

        /// <summary>
        /// A call: to the class's replacement if there is one, else nothing happens and an
        /// object result is a new peer of the declared type.
        /// </summary>
        internal unsafe object Call(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) =>
            Replacement is { } replacement
                ? replacement.Invoke(self, encodedMember, JavaClass.Decode(encodedMember, parameters))
                : NewPeer(encodedMember);

        internal static JniObjectReference Reference(object value) => new((value as Java.Lang.Object)?.Handle ?? IntPtr.Zero);

        internal static T Value<T>(object value) => value is T result ? result : default;

        /// <summary>
        /// A new peer of the Java type a member's signature ends in, or none.
        /// </summary>
        internal static Java.Lang.Object NewPeer(string encodedMember)
        {
            var signature = encodedMember.Contains('(') ? encodedMember.Substring(encodedMember.IndexOf(')') + 1) : encodedMember.Substring(encodedMember.IndexOf('.') + 1);
            if (!signature.StartsWith('L'))
                return null;
            var type = Types.GetOrAdd(signature.Substring(1).TrimEnd(';'), name => AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes())
                .FirstOrDefault(x => !x.IsAbstract && x.GetCustomAttribute<RegisterAttribute>(false)?.Name == name));
            if (type?.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, [typeof(IntPtr), typeof(JniHandleOwnership)]) is not { } constructor)
                return null;
            var peer = (Java.Lang.Object)constructor.Invoke([IntPtr.Zero, JniHandleOwnership.DoNotTransfer]);
            peer.Attach();
            return peer;
        }
    }

    public unsafe class JniInstanceMethods(JniPeerMembers members)
    {
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => new(Java.Lang.Object.NewHandle());

        public void FinishCreateInstance(string constructorSignature, Java.Lang.Object self, JniArgumentValue* parameters) =>
            members.Replacement?.Construct(self, constructorSignature, JavaClass.Decode(constructorSignature, parameters));

        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Reference(members.Call(encodedMember, self, parameters));

        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Reference(members.Call(encodedMember, self, parameters));

        public void InvokeNonvirtualVoidMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => members.Call(encodedMember, self, parameters);

        public void InvokeVirtualVoidMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => members.Call(encodedMember, self, parameters);

        public bool InvokeNonvirtualBooleanMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Value<bool>(members.Call(encodedMember, self, parameters));

        public int InvokeNonvirtualInt32Method(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Value<int>(members.Call(encodedMember, self, parameters));

        public int InvokeVirtualInt32Method(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Value<int>(members.Call(encodedMember, self, parameters));

        public long InvokeNonvirtualInt64Method(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Value<long>(members.Call(encodedMember, self, parameters));

        public float InvokeNonvirtualSingleMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Value<float>(members.Call(encodedMember, self, parameters));

        public double InvokeNonvirtualDoubleMethod(string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => JniPeerMembers.Value<double>(members.Call(encodedMember, self, parameters));
    }

    public unsafe class JniStaticMethods(JniPeerMembers members)
    {
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => JniPeerMembers.Reference(members.Call(encodedMember, null, parameters));

        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => JniPeerMembers.Value<int>(members.Call(encodedMember, null, parameters));

        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => JniPeerMembers.Value<bool>(members.Call(encodedMember, null, parameters));
    }

    public class JniInstanceFields
    {
        public JniObjectReference GetObjectValue(string encodedMember, Java.Lang.Object self) => JniPeerMembers.Reference(JniPeerMembers.NewPeer(encodedMember));

        public void SetValue(string encodedMember, Java.Lang.Object self, JniObjectReference value)
        {
        }
    }

    public class JniStaticFields(JniPeerMembers members)
    {
        private static readonly ConcurrentDictionary<string, JniObjectReference> Values = new();

        public JniObjectReference GetObjectValue(string encodedMember) =>
            Values.GetOrAdd(members.JniPeerType.Name + "." + encodedMember, x => JniPeerMembers.Reference(JniPeerMembers.NewPeer(encodedMember)));
    }
}

namespace Android.Runtime
{
    public class XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : Java.Interop.JniPeerMembers(jniPeerTypeName, managedPeerType)
    {
    }

    public struct JValue
    {
        public IntPtr Handle;

        public JValue(IntPtr value) => Handle = value;
    }

    /// <summary>
    /// Arrays and lists handed to Java are peers of their own; calls through JNIEnv do nothing.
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

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static IntPtr GetObjectClass(IntPtr handle) => handle;

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => true;

        public static string GetClassNameFromInstance(IntPtr handle) => Java.Lang.Object.GetObject<Java.Lang.Object>(handle, JniHandleOwnership.DoNotTransfer)?.GetType().Name;

        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => new(1);

        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr methodId, JValue* args)
        {
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr methodId, JValue* args) => IntPtr.Zero;

        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => Java.Lang.Object.GetObject<Java.Lang.Object>(handle, transfer)?.ToString();

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : new JavaString(text).Handle;

        private class JavaArray(Array array) : Java.Lang.Object
        {
            public Array Array { get; } = array;
        }

        private class JavaString(string text) : Java.Lang.Object
        {
            public override string ToString() => text;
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
