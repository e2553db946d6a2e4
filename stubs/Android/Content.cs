// Plain stand-in of Android's contexts, intents, resources, packages and small OS types (no
// Android here). Resources are read at run time from the app's Resources folder beside it, with
// the ids of the app's generated Resource class; the package's name and version from its manifest.
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";

        public Resources Resources => Resources.Instance;
        public string PackageName => Resources.Instance.PackageName;
        public PackageManager PackageManager { get; } = new();
        public Java.IO.File FilesDir => new(AndroidHost.FilesDir);
        public int ThemeResId { get; private set; }

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// The activity is started with no flags checked; Android throws when a context that is not
        /// an activity starts an intent without NewTask.
        /// </summary>
        public virtual void StartActivity(Intent intent) => AndroidHost.Post(() => AndroidHost.StartActivity(intent, -1, null));

        /// <summary>
        /// Every name but the input method service gives null here, where Android returns the named
        /// service.
        /// </summary>
        public object GetSystemService(string name) => name == InputMethodService ? new Views.InputMethods.InputMethodManager() : null;

        public virtual void SetTheme(int resId) => ThemeResId = resId;
    }

    public class ContextWrapper : Context
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        ClearTask = 0x8000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        public Intent()
        {
        }

        public Intent(string action, Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context context, Type type)
        {
            Component = type;
        }

        /// <summary>
        /// The activity type of the app that the intent starts; null for another app.
        /// </summary>
        public Type Component { get; }
        public string Action { get; }
        public Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Dictionary<string, object> Extras { get; } = new();

        public Intent SetData(Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);

        private Intent Put(string name, object value)
        {
            Extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var value) ? value as string : null;

        public Intent PutStringArrayListExtra(string name, IList<string> value) => Put(name, value);

        public IList<string> GetStringArrayListExtra(string name) => Extras.TryGetValue(name, out var value) ? value as IList<string> : null;

        /// <summary>
        /// Every intent has an app that handles it here.
        /// </summary>
        public ComponentName ResolveActivity(PackageManager pm) => new();

        /// <summary>
        /// The title is dropped here; Android's chooser intent carries it as an extra.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).Put(ExtraIntent, target);

        public override string ToString() =>
            string.Join(" ", new[] { Action, Data?.ToString(), Type }.Concat(Extras.Select(x => $"{x.Key}={(x.Value is string[] a ? string.Join(",", a) : x.Value)}")).Where(x => x != null));
    }

    public class ComponentName : Java.Lang.Object
    {
    }

    public interface IDialogInterface
    {
        void Dismiss();
        void Cancel();
    }

    public interface IDialogInterfaceOnShowListener
    {
        void OnShow(IDialogInterface dialog);
    }

    public class DialogClickEventArgs(int which) : EventArgs
    {
        public int Which { get; } = which;
    }

    public class DialogMultiChoiceClickEventArgs(int which, bool isChecked) : EventArgs
    {
        public int Which { get; } = which;
        public bool IsChecked { get; } = isChecked;
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public static readonly Resources Instance = new();
        private Dictionary<int, (string Type, string Name)> names;
        private Dictionary<(string, string), string> values;

        /// <summary>
        /// The size and density are fixed here, whereas Android reports the real display.
        /// </summary>
        public DisplayMetrics DisplayMetrics { get; } = new() { WidthPixels = 1080, HeightPixels = 2340, Density = 2.75f };
        public string PackageName => Manifest.Attribute("package").Value;

        /// <summary>
        /// The app's manifest, shipped beside it; read once.
        /// </summary>
        internal static XElement Manifest => manifest ??= XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root;
        private static XElement manifest;

        /// <summary>
        /// The app's resources: the folder copied beside it, and the ids of its Resource class.
        /// </summary>
        public static string Folder => System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        private void Load()
        {
            if (names != null)
                return;

            var resource = AndroidHost.Application.GetType().Assembly.GetTypes().Single(x => x.Name == "Resource" && x.GetNestedType("Layout") != null);
            names = resource.GetNestedTypes()
                .SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static).Select(field => (Id: (int)field.GetValue(null), Type: type.Name, Name: field.Name)))
                .GroupBy(x => x.Id).ToDictionary(x => x.Key, x => (x.First().Type, x.First().Name));
            values = Directory.GetFiles(System.IO.Path.Combine(Folder, "values"), "*.xml")
                .SelectMany(file => XDocument.Load(file).Root.Elements().Where(x => x.Attribute("name") != null))
                .GroupBy(x => (x.Name.LocalName, x.Attribute("name").Value.Replace('.', '_')))
                .ToDictionary(x => x.Key, x => x.Last().Value);
        }

        public (string Type, string Name) GetName(int id)
        {
            Load();
            return names.TryGetValue(id, out var name) ? name : (null, null);
        }

        public int GetId(string type, string name)
        {
            Load();
            return names.FirstOrDefault(x => x.Value.Type == type && x.Value.Name == name).Key;
        }

        /// <summary>
        /// defPackage is ignored and only the app's Resource class is searched here, so framework
        /// ids are not found; unknown names give 0, as on Android.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => GetId(char.ToUpper(defType[0]) + defType.Substring(1), name);

        /// <summary>
        /// A value from values/*.xml by its type and name.
        /// </summary>
        public string GetValue(string type, string name)
        {
            Load();
            return values.TryGetValue((type, name), out var value) ? value : null;
        }

        /// <summary>
        /// An unknown id gives null here; Android throws Resources.NotFoundException.
        /// </summary>
        public string GetString(int id) => GetValue("string", GetName(id).Name);

        public int GetColor(int id) => Color.ParseColor(GetValue("color", GetName(id).Name)).ToArgb();

        /// <summary>
        /// Text of a layout attribute: "@string/name" is looked up, anything else is the text.
        /// </summary>
        public string Text(string value) =>
            value != null && value.StartsWith("@string/") ? GetValue("string", value.Substring(8)) : value;

        public string LayoutFile(int id, string folder = "layout") => System.IO.Path.Combine(Folder, folder, GetName(id).Name + ".xml");
    }

    public class ColorStateList : Java.Lang.Object
    {
        public Color DefaultColor { get; private init; }

        public static ColorStateList ValueOf(Color color) => new() { DefaultColor = color };
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1,
    }

    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public class PackageManager
    {
        /// <summary>
        /// The app's version, as its manifest gives it.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) =>
            new() { VersionName = Resources.Manifest.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")).Value };
    }

    public class PackageInfo
    {
        public string VersionName { get; set; }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private string text;

        public static Uri Parse(string uriString) => new() { text = uriString };

        /// <summary>
        /// No part is encoded here, whereas Android's fromParts encodes the scheme-specific part
        /// and the fragment.
        /// </summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) => Parse(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string CallPhone = "android.permission.CALL_PHONE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
        }
    }

    /// <summary>
    /// The framework's own ids.
    /// </summary>
    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
        }
    }
}

namespace Java.IO
{
    public class File(string path) : Java.Lang.Object
    {
        public string AbsolutePath { get; } = path;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new();

        public void PutString(string key, string value) => values[key] = value;

        public string GetString(string key) => values.TryGetValue(key, out var value) ? value as string : null;
    }

    public enum BuildVersionCodes
    {
        N = 24,
        Q = 29,
        UpsideDownCake = 34,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always UpsideDownCake here, so any check against an older level passes.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }
}

namespace Android.Util
{
    /// <summary>
    /// Logcat: warnings and errors go to the standard error.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Debug and Info messages are dropped, and every call returns 0 here; Android writes them
        /// to logcat and returns the bytes written.
        /// </summary>
        public static int Debug(string tag, string message) => 0;
        public static int Info(string tag, string message) => 0;

        public static int Warn(string tag, string message) => Write("W", tag, message);
        public static int Error(string tag, string message) => Write("E", tag, message);

        private static int Write(string level, string tag, string message)
        {
            Console.Error.WriteLine($"{level}/{tag}: {message}");
            return 0;
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }

    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceUri, string name);
    }
}
