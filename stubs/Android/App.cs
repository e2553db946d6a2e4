// Plain stand-in of the Android system (no Android here): the host creates the [Application] and
// starts the launcher activity; activities started by intents go through their lifecycle on one UI
// thread, with a back stack; dialogs, toasts, snackbars and intents for other apps are kept.
using System.Collections.Concurrent;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// The device's system: one UI thread, the back stack and what the app has shown.
    /// </summary>
    public static class AndroidHost
    {
        private static readonly BlockingCollection<Action> Queue = new();
        private static Thread uiThread;

        public static readonly List<Activity> Activities = new();
        public static readonly List<Dialog> Dialogs = new();
        public static readonly List<string> Toasts = new();
        public static readonly List<Google.Android.Material.Snackbar.Snackbar> Snackbars = new();
        public static readonly List<Intent> OtherApps = new();
        public static readonly List<System.Exception> Crashes = new();

        public static PopupMenu PopupMenu { get; set; }
        public static readonly HashSet<string> GrantedPermissions = new();

        /// <summary>
        /// The activity waiting for the speech recogniser, and its request code.
        /// </summary>
        public static (Activity Caller, int RequestCode)? Listening { get; private set; }

        /// <summary>
        /// What the user says to the waiting speech recogniser: its result goes to the activity.
        /// </summary>
        public static bool Say(string words)
        {
            if (Listening is not { } listening)
                return false;
            Listening = null;
            var data = new Intent().PutStringArrayListExtra(Speech.RecognizerIntent.ExtraResults, new List<string> { words });
            listening.Caller.ActivityResult(listening.RequestCode, Result.Ok, data);
            return true;
        }

        public static string FilesDir { get; private set; }
        public static Application Application { get; private set; }
        public static Activity Top => Activities.LastOrDefault();
        public static bool IsUiThread => Thread.CurrentThread == uiThread;
        public static int Pending => Queue.Count;

        /// <summary>
        /// Creates the app's [Application] and calls its OnCreate, then starts the activity marked
        /// MainLauncher, as Android does at the app's start.
        /// </summary>
        public static void Start(Assembly app, string filesDir)
        {
            FilesDir = filesDir;
            Activities.Clear();
            Dialogs.Clear();
            Toasts.Clear();
            Snackbars.Clear();
            PopupMenu = null;
            Listening = null;
            GrantedPermissions.Clear();
            OtherApps.Clear();
            Crashes.Clear();
            AndroidX.Lifecycle.ProcessLifecycleOwner.Get().Lifecycle.Observers.Clear();
            if (uiThread == null)
            {
                uiThread = new Thread(Loop) { IsBackground = true, Name = "main" };
                uiThread.Start();
            }
            Post(() =>
            {
                Application = (Application)Activator.CreateInstance(app.GetTypes().Single(x => x.GetCustomAttribute<ApplicationAttribute>() != null));
                Application.Context = Application;
                Application.OnCreate();
                var launcher = app.GetTypes().Single(x => x.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                StartActivity(new Intent(Application, launcher), -1, null);
                AndroidX.Lifecycle.ProcessLifecycleOwner.Started();
            });
        }

        public static void Post(Action action)
        {
            Queue.Add(action);
        }

        /// <summary>
        /// Runs at once on the UI thread, or is queued to it from any other.
        /// </summary>
        public static void RunOnUiThread(Action action)
        {
            if (IsUiThread)
                action();
            else
                Post(action);
        }

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (System.Exception e)
                {
                    lock (Crashes)
                        Crashes.Add(e);
                    Console.Error.WriteLine("[crash] " + e);
                }
            }
        }

        private class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => AndroidHost.Post(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>
        /// An intent naming an activity of the app starts it on top of the stack (NewTask with
        /// ClearTask finishes every other first); any other intent is for another app and is kept.
        /// </summary>
        internal static void StartActivity(Intent intent, int requestCode, Activity caller)
        {
            if (intent.Action == Speech.RecognizerIntent.ActionRecognizeSpeech)
            {
                // The caller is not paused while it waits for speech here, unlike Android, where
                // the recogniser's screen covers it.
                Listening = (caller, requestCode);
                return;
            }

            if (intent.Component == null)
            {
                // The intent is kept without failing; Android throws ActivityNotFoundException
                // when no installed app handles the intent.
                OtherApps.Add(intent);
                return;
            }

            if (intent.Flags.HasFlag(ActivityFlags.NewTask) && intent.Flags.HasFlag(ActivityFlags.ClearTask))
            {
                foreach (var activity in Activities.ToList())
                    Destroy(activity);
            }

            var previous = Top;
            // ClearTop and the activity's LaunchMode are not looked at here, so each start adds a
            // new instance; Android may instead reuse or clear one already on the stack.
            var started = (Activity)Activator.CreateInstance(intent.Component);
            started.Intent = intent;
            started.RequestCode = requestCode;
            started.Caller = caller;
            Activities.Add(started);
            previous?.Pause();
            started.Create();
            previous?.Stop();
        }

        internal static void Finish(Activity activity)
        {
            if (!Activities.Contains(activity))
                return;

            var wasTop = activity == Top;
            // The finished activity is destroyed before the one below restarts, and the caller
            // gets its result after its OnResume; Android resumes the one below first and delivers
            // the result just before its onResume.
            Destroy(activity);
            if (wasTop && Top != null)
                Top.Restart();
            if (activity.Caller != null && activity.RequestCode >= 0 && Activities.Contains(activity.Caller))
                activity.Caller.ActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
        }

        /// <summary>
        /// A new instance of the activity takes its place, with the same intent.
        /// </summary>
        internal static void Recreate(Activity activity)
        {
            var index = Activities.IndexOf(activity);
            Destroy(activity);
            // The new instance gets a null Bundle and nothing is saved, and the old one reports
            // IsFinishing as true; on Android the old instance's saved state reaches the new one,
            // and it is not finishing.
            var created = (Activity)Activator.CreateInstance(activity.GetType());
            created.Intent = activity.Intent;
            Activities.Insert(index, created);
            created.Create();
        }

        private static void Destroy(Activity activity)
        {
            Activities.Remove(activity);
            activity.IsFinishing = true;
            activity.Pause();
            activity.Stop();
            activity.Destroy();
            Dialogs.RemoveAll(x => x.Context == activity);
            Snackbars.RemoveAll(x => x.Anchor.Context == activity);
        }

        /// <summary>
        /// Back closes the shown dialog if it may be cancelled, or goes to the activity.
        /// </summary>
        public static void Back()
        {
            if (PopupMenu != null)
            {
                PopupMenu = null;
                return;
            }

            var dialog = Dialogs.LastOrDefault();
            if (dialog != null)
            {
                if (dialog.Cancelable)
                    dialog.Cancel();
                return;
            }

            Top?.OnBackPressed();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> callbacks = new();

        public Application()
        {
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static Context Context { get; internal set; }

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);

        internal void Notify(Action<IActivityLifecycleCallbacks> action) => callbacks.ForEach(action);

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public class Activity : ContextWrapper
    {
        private View content;

        public Intent Intent { get; set; }
        public bool IsFinishing { get; internal set; }
        public string Title { get; set; }
        public View CurrentFocus { get; internal set; }
        public Context ApplicationContext => Application.Context;
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public View Content => content;
        internal int RequestCode;
        internal Activity Caller;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;

        internal void Create()
        {
            OnCreate(null);
            ((Application)Application.Context).Notify(x => x.OnActivityCreated(this, null));
            Start();
        }

        /// <summary>
        /// No OnRestart is called here, unlike Android, which calls onRestart before onStart for a
        /// stopped activity.
        /// </summary>
        internal void Restart() => Start();

        private void Start()
        {
            OnStart();
            ((Application)Application.Context).Notify(x => x.OnActivityStarted(this));
            OnResume();
            ((Application)Application.Context).Notify(x => x.OnActivityResumed(this));
        }

        internal void Pause()
        {
            OnPause();
            ((Application)Application.Context).Notify(x => x.OnActivityPaused(this));
        }

        internal void Stop()
        {
            OnStop();
            ((Application)Application.Context).Notify(x => x.OnActivityStopped(this));
        }

        internal void Destroy()
        {
            OnDestroy();
            ((Application)Application.Context).Notify(x => x.OnActivityDestroyed(this));
        }

        internal void ActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void Finish()
        {
            AndroidHost.RunOnUiThread(() => AndroidHost.Finish(this));
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void SetResult(Result resultCode, Intent data = null)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public void RunOnUiThread(Action action) => AndroidHost.RunOnUiThread(action);

        public virtual void SetContentView(int layoutResId) => SetContentView(LayoutInflater.Inflate(layoutResId, null));

        public virtual void SetContentView(View view)
        {
            content = view;
        }

        public T FindViewById<T>(int id) where T : View => content?.FindViewById<T>(id);

        public View FindViewById(int id) => FindViewById<View>(id);

        public void StartActivityForResult(Intent intent, int requestCode) => RunOnUiThread(() => AndroidHost.StartActivity(intent, requestCode, this));

        public override void StartActivity(Intent intent) => RunOnUiThread(() => AndroidHost.StartActivity(intent, -1, this));

        public void Recreate() => RunOnUiThread(() => AndroidHost.Recreate(this));

        public IWindowManager WindowManager { get; } = new Window();

        /// <summary>
        /// Does nothing here; Android builds the options menu again.
        /// </summary>
        public virtual void InvalidateOptionsMenu()
        {
        }

        /// <summary>
        /// Always false here; Android can give true after the user has denied the permission.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        private class Window : IWindowManager
        {
            public Display DefaultDisplay { get; } = new();
        }

        /// <summary>
        /// Does nothing here; on Android a long press on the view then opens a context menu.
        /// </summary>
        public void RegisterForContextMenu(View view)
        {
        }

        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        /// <summary>
        /// Permissions are granted when asked for.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            RunOnUiThread(() =>
            {
                AndroidHost.GrantedPermissions.UnionWith(permissions);
                OnRequestPermissionsResult(requestCode, permissions, permissions.Select(x => Permission.Granted).ToArray());
            });

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public bool Cancelable { get; set; } = true;

        public virtual void Show()
        {
            AndroidHost.Dialogs.Remove(this);
            AndroidHost.Dialogs.Add(this);
        }

        /// <summary>
        /// Forgets the dialog just as Dismiss does; on Android, Hide only makes the dialog
        /// invisible, without dismissing it.
        /// </summary>
        public void Hide() => AndroidHost.Dialogs.Remove(this);

        public void Dismiss() => AndroidHost.Dialogs.Remove(this);

        public virtual void Cancel() => Dismiss();
    }

    public class ActivityNotFoundException(string message = null) : System.Exception(message)
    {
    }
}
